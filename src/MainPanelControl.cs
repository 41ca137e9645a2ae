/*
 * Snaps a horizontally scrolled page list to the nearest whole page after a touch ends. TouchUp
 * disables the ScrollRect and picks a goal offset that is a multiple of the screen width. Update
 * then eases listRT.offsetMin.x toward that goal and gives control back to the ScrollRect once it
 * arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainPanelControl : MonoBehaviour
{
	public ScrollRect SR;
	public RectTransform listRT;
	private float screenWidth;

	private float goalPos = 0;
	private bool isMoving = false;

	public float layoutReturnSpeed = 10;
	// Use this for initialization
	void Start ()
	{
		// The width is read once, so the page size stays fixed if the screen later changes size.
		screenWidth = Screen.width;
	}
	
	void TouchUp ()
	{
		SR.enabled = false;
		isMoving = true;
		// num counts half-screens scrolled, truncated toward zero. With an 800 px screen: an
		// offset of -500 gives num 1, which is odd, so the goal is -800; -300 gives num 0, so the
		// goal is 0; -900 gives num 2, so the goal is -800. The result is a round to the nearest
		// page.
		int num = (int)(-listRT.offsetMin.x / (screenWidth / 2));
		if (num == 0) {
			goalPos = 0;
		} else if (num % 2 == 0) {
			goalPos = - (num/2) * screenWidth;
		} else {
			goalPos = - ((num+1)/2) * screenWidth;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (isMoving) {
			if(listRT.offsetMin.x > goalPos){
				// Each frame it moves by a fraction of the remaining distance, so it slows down as
				// it nears the goal.
				listRT.offsetMin = new Vector2(listRT.offsetMin.x - Time.deltaTime * layoutReturnSpeed * Mathf.Abs(listRT.offsetMin.x - goalPos), listRT.offsetMin.y);
			} else {
				listRT.offsetMin = new Vector2(listRT.offsetMin.x + Time.deltaTime * layoutReturnSpeed * Mathf.Abs(listRT.offsetMin.x - goalPos), listRT.offsetMin.y);
			}
			// Within 10 px it snaps exactly to the goal, since the proportional step would
			// otherwise keep approaching without ever reaching it.
			if(Mathf.Abs(listRT.offsetMin.x - goalPos) < 10){
				listRT.offsetMin = new Vector2(goalPos, listRT.offsetMin.y);
				isMoving = false;
				SR.enabled = true;
			}
		}
	}
}
