using UnityEngine;
using UnityEngine.UI;

public class ReSizeFontSize : MonoBehaviour
{
    public float workWidth;

    int fontSize;
    int firstfontSize;

    Text text;

	// Use this for initialization
	void Start ()
	{
	    text = GetComponent<Text>();

        firstfontSize = text.fontSize;

	}
	
	// Update is called once per frame
	void Update ()
	{
	    // The font scales with the screen width against workWidth, so a 720 wide screen with
	    // workWidth 360 doubles the starting size.
	    fontSize = (int)(Screen.width/workWidth*firstfontSize);

	    text.fontSize = fontSize;
	}
}
