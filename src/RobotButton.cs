/*
 * Selects one saved robot: a click makes its number the shown one and loads its armor and leg IDs
 * into the preview, and each frame the button is highlighted while it is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class RobotButton : MonoBehaviour
{
    public Color[] color;

    public PartsPanel partsPanel;

    public int num;

    public RobotList robotList;

    public RobotPreview robotPreView;

    public AudioSource AS;

    Image background;

    // Use this for initialization
	void Start ()
	{
	    background = GetComponent<Image>();
	}

    void OnClick()
    {
        AS.Play();
        partsPanel.nowShowPartsNum = num;
        // num is 1-based, so robot 1 reads column 0 of the saved parts table.
        robotPreView.partsID[0] = robotList.partsID[0,num-1];
        robotPreView.partsID[1] = robotList.partsID[1,num-1];
    }
	
	// Update is called once per frame
	void Update ()
	{
	    if (partsPanel.nowShowPartsNum == num)
	    {
	        background.color = color[1];
	    }
	    else
	    {
	        background.color = color[0];
	    }
	}
}
