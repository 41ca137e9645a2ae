// Stands in for Unity's UI: each part keeps what a player would see and draws nothing.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
		public int fontSize = 14;
	}

	public class Image : MonoBehaviour
	{
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Button : MonoBehaviour
	{
	}

	public class InputField : MonoBehaviour
	{
		public string text = string.Empty;
	}

	public class ScrollRect : MonoBehaviour
	{
	}

	public class HorizontalLayoutGroup : MonoBehaviour
	{
		public RectOffset padding = new RectOffset ();
	}
}
