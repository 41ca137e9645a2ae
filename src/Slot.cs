/*
 * Shows one owned part in a parts list and lets a click put it in the preview. Each frame it
 * colors itself: color[1] when the preview holds this part, color[2] when another saved robot uses
 * it, and color[0] otherwise, including when the robot being edited uses it. Its references are
 * found by walking up the hierarchy, so the slot must sit four levels below the parts panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Slot : MonoBehaviour
{
    public AudioSource AS;

    public Item parts;

    public int slotItemNum;

    public Color[] color;

    int nowShowNum = 0;
    
    Text text;
    Image background;

    RobotList robotList;
    PartsPanel partsPanel;
    RobotPreview robotPreview;

    // Use this for initialization
	void Start ()
	{
	    background = GetComponent<Image>();
	    // The fourth ancestor holds the PartsPanel and its third child holds the preview; moving
	    // the slot in the hierarchy breaks these lookups.
	    partsPanel = transform.parent.parent.parent.parent.GetComponent<PartsPanel>();
	    robotPreview = transform.parent.parent.parent.parent.GetChild(2).GetComponent<RobotPreview>();

        text = transform.GetChild(0).GetComponent<Text>();
        
	    // The third ancestor's name picks which panel type supplies the saved robot table.
	    if (transform.parent.parent.parent.name == "Armor")
	    {
	        robotList = transform.parent.parent.parent.GetComponent<ArmorPanel>().robotList;
	    }
	    else
	    {
	        robotList = transform.parent.parent.parent.GetComponent<Legpanel>().robotList;
	    }
	}

    void OnClick()
    {
        // Slots in color[2] are used by another robot and ignore clicks.
        if (background.color != color[2])
        {
            AS.Play();
            // Weapon items fill the armor entry and every other type fills the leg entry;
            // slotItemNum is 0-based, so slot 0 stores ID 1.
            if (parts.itemtype == Item.ItemType.Weapon)
            {
                robotPreview.partsID[0] = slotItemNum + 1;
            }
            else
            {
                robotPreview.partsID[1] = slotItemNum + 1;
            }
        }
    }
	// Update is called once per frame
    void Update()
    {
        text.text = parts.itemName;

        nowShowNum = partsPanel.nowShowPartsNum;

        if (transform.parent.parent.parent.name == "Armor")
        {
            background.color = color[0];

            // Checks all eight saved robots. Example: slot 2 with robot 3 saving armor ID 3 while
            // robot 1 is shown gives color[2].
            for (int i = 0; i < 8; i++)
            {
                if (slotItemNum + 1 == robotPreview.partsID[0])
                {
                    background.color = color[1];
                }
                else if (robotList.partsID[0, i] - 1 == slotItemNum)
                {
                    // nowShowNum is 1-based; when the robot being edited saved this part, the slot
                    // stays selectable.
                    if (robotList.partsID[0, nowShowNum - 1] - 1 == slotItemNum)
                    {
                        background.color = color[0];
                    }
                    else
                    {
                        background.color = color[2];
                    }
                }
            }
        }
        else
        {
            background.color = color[0];

            // Legs repeat the armor checks against row 1 of the saved table and partsID[1].
            for (int i = 0; i < 8; i++)
            {
                if (slotItemNum + 1 == robotPreview.partsID[1])
                {
                    background.color = color[1];
                }
                else if (robotList.partsID[1, i] - 1 == slotItemNum)
                {
                    if (robotList.partsID[1, nowShowNum - 1] - 1 == slotItemNum)
                    {
                        background.color = color[0];
                    }
                    else
                    {
                        background.color = color[2];
                    }
                }
            }
        }
    }
}
