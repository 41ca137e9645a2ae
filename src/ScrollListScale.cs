/*
 * Sets a rect to screen width at start, measured from its left offset, and keeps its right edge
 * that far from the left edge every frame.
 */
using UnityEngine;

public class ScrollListScale : MonoBehaviour
{
    public RectTransform RT;

    float nowWidth;
    public float firstPanelWidth = 360;

    // Use this for initialization
    void Start()
    {
        // This reduces to Screen.width, e.g. 720 on a 720-pixel-wide screen.
        nowWidth = firstPanelWidth*(Screen.width/firstPanelWidth);

        RT.offsetMin = new Vector2(-nowWidth, RT.offsetMin.y);
        RT.offsetMax = new Vector2(0, RT.offsetMax.y);
    }

    // Update is called once per frame
    void Update()
    {
        RT.offsetMax = new Vector2(RT.offsetMin.x + nowWidth, RT.offsetMax.y);
    }
}
