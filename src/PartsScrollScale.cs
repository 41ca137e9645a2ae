/*
 * Resizes a horizontal parts list every frame to fit the screen's aspect and its child count,
 * padding both sides when there are fewer than six children.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartsScrollScale : MonoBehaviour
{
    public HorizontalLayoutGroup HLG;

    public RectTransform RT;

    float Widthrate;
    float Heightrate;
    public float firstScreenWidth = 360;
    public float firstScreenHeight = 575;
    float firstPanelWidth = 316f;

	// Use this for initialization
	void Start ()
	{
	    Heightrate = Screen.height / firstScreenHeight;
	    Widthrate = Screen.width / firstScreenWidth;
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // Example: at 720x1150 both ratios are 2, so prefabSizeX stays 316.
	    float prefabSizeX = firstPanelWidth * Heightrate / Widthrate;

        // Six children fill one panel width and twelve fill two; fewer than six are clamped up to
        // one width below.
        float panelWidth = prefabSizeX * transform.childCount / 6.0f;

	    if (panelWidth < prefabSizeX)
	    {
	        panelWidth = prefabSizeX;
	    }

	    if (transform.childCount < 6)
	    {
            // Each missing child below six adds 27 scaled units on each side, which centres the
            // shorter row.
            HLG.padding.left = (int)(27 * (Screen.width/firstPanelWidth) * (6 - transform.childCount));
	        HLG.padding.right = (int)(27*(Screen.width/firstPanelWidth)*(6-transform.childCount));
	    }

	    RT.offsetMax = new Vector2(RT.offsetMin.x + (panelWidth-firstPanelWidth), RT.offsetMax.y);
	}
}
