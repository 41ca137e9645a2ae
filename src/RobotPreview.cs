/*
 * Shows one robot built from the two IDs in partsID, which robot buttons and part slots write
 * into. Each frame it replaces the armor and leg models when their IDs change, sizes a weight bar
 * from the armor's weight against the leg's maximum, and tints the background by whether that
 * weight fits. Other code reads the result through JudgeCanAttach.
 */
using UnityEngine;
using UnityEngine.UI;

public class RobotPreview : MonoBehaviour
{
    public RobotList robotList;

    public MyRobotData myRobot;

    public Transform armorModel;
    public Transform legModel;

    public RectTransform weightRT;

    public bool isWeightOver = false;

    public Image background;

    public Color[] backgroundColor;

    /// <summary>
    /// Index 0 is the armor ID and index 1 the leg ID; 0 means no part, otherwise the value is a
    /// 1-based index into the owned items.
    /// </summary>
    public int[] partsID = new int[2];
    
	// Use this for initialization
	void Start ()
	{
	    // The list's Start may not have run yet, so the saved parts are read into it first.
	    robotList.UpdatePartsArray();
	    // The preview opens on robot 1's saved parts.
	    partsID[0] = robotList.partsID[0, 0];
	    partsID[1] = robotList.partsID[1, 0];
	}

    void ArmorModel()
    {
        // ID 0 means no armor, so any shown model is removed.
        if (partsID[0] == 0)
        {
            if (armorModel.childCount > 0)
            {
                Destroy(armorModel.GetChild(0).gameObject);
            }
        }
        else
        {
            if (armorModel.childCount > 0)
            {
                // Names match the prefab because the clone suffix is cut off below, so an
                // unchanged part is not rebuilt every frame.
                if (armorModel.GetChild(0).name != myRobot.myRobot[partsID[0] - 1].itemModel.name)
                {
                    Destroy(armorModel.GetChild(0).gameObject);
                    GameObject parts =
                        Instantiate(myRobot.myRobot[partsID[0] - 1].itemModel,
                            transform.position,
                            myRobot.myRobot[partsID[0] - 1].itemModel.transform.rotation) as GameObject;

                    parts.transform.SetParent(armorModel);
                    parts.transform.localPosition = new Vector3(0, 0, 0);

                    // Preview models are shown at 1.5 times their prefab scale.
                    parts.transform.localScale = parts.transform.localScale*1.5f;

                    parts.transform.localEulerAngles = new Vector3(0, 0, 0);
                    // Trimming "(Clone)" keeps the name check above working on the next frame.
                    parts.name = parts.name.Substring(0, parts.name.IndexOf("("));
                }
            }
            else
            {
                GameObject parts =
                    Instantiate(myRobot.myRobot[partsID[0] - 1].itemModel,
                        transform.position,
                        myRobot.myRobot[partsID[0] - 1].itemModel.transform.rotation) as GameObject;

                parts.transform.SetParent(armorModel);
                parts.transform.localPosition = new Vector3(0, 0, 0);
                parts.transform.localEulerAngles = new Vector3(0, 0, 0);
                parts.transform.localScale = parts.transform.localScale*1.5f;
                parts.name = parts.name.Substring(0, parts.name.IndexOf("("));
            }
        }
    }
    /// <summary>
    /// Same steps as ArmorModel, for partsID[1] under legModel.
    /// </summary>
    void LegModel()
    {
        if (partsID[1] == 0)
        {
            if (legModel.childCount > 0)
            {
                Destroy(legModel.GetChild(0).gameObject);
            }
        }
        else
        {
            if (legModel.childCount > 0)
            {
                if (legModel.GetChild(0).name != myRobot.myRobot[partsID[1] - 1].itemModel.name)
                {
                    Destroy(legModel.GetChild(0).gameObject);
                    GameObject parts =
                        Instantiate(myRobot.myRobot[partsID[1] - 1].itemModel,
                            transform.position,
                            myRobot.myRobot[partsID[1] - 1].itemModel.transform.rotation) as GameObject;

                    parts.transform.SetParent(legModel);
                    parts.transform.localPosition = new Vector3(0, 0, 0);
                    parts.transform.localEulerAngles = new Vector3(0, 0, 0);
                    parts.transform.localScale = parts.transform.localScale*1.5f;
                    parts.name = parts.name.Substring(0, parts.name.IndexOf("("));
                }
            }
            else
            {
                GameObject parts =
                    Instantiate(myRobot.myRobot[partsID[1] - 1].itemModel,
                        transform.position,
                        myRobot.myRobot[partsID[1] - 1].itemModel.transform.rotation) as GameObject;

                parts.transform.SetParent(legModel);
                parts.transform.localPosition = new Vector3(0, 0, 0);
                parts.transform.localEulerAngles = new Vector3(0, 0, 0);
                parts.transform.localScale = parts.transform.localScale*1.5f;
                parts.name = parts.name.Substring(0, parts.name.IndexOf("("));
            }
        }
    }

    void ShowWeight()
    {
        // Only a complete pair has a weight to compare.
        if (partsID[0] != 0 && partsID[1] != 0)
        {
            Item armorItem = myRobot.myRobot[partsID[0] - 1];
            Item legItem = myRobot.myRobot[partsID[1] - 1];

            float currentWeight = armorItem.Weight;

            float maxWeight = legItem.MaxWeight;

            if (currentWeight <= maxWeight)
            {
                // The bar's top anchor is the fill fraction, e.g. weight 30 against a max of 40
                // fills it to 0.75; a zero offsetMax pins the top edge to that anchor.
                weightRT.anchorMax = new Vector2(1, currentWeight/maxWeight);
                weightRT.offsetMax = new Vector2(0, 0);
                isWeightOver = false;
            }
            else
            {
                // Armor heavier than the legs can carry fills the bar and marks the pair as
                // overweight.
                weightRT.anchorMax = new Vector2(1, 1);
                weightRT.offsetMax = new Vector2(0, 0);
                isWeightOver = true;
            }
        }
        else
        {
            // With a part missing the bar is empty and isWeightOver keeps its last value.
            weightRT.anchorMax = new Vector2(1, 0);
            weightRT.offsetMax = new Vector2(0, 0);
        }
    }

    /// <summary>
    /// Returns false only when the last weight check found the armor too heavy.
    /// </summary>
    public bool JudgeCanAttach()
    {
        if (isWeightOver)
        {
            return false;
        }

        return true;
    }

	// Update is called once per frame
	void Update ()
	{
	    ArmorModel();
	    LegModel();
	    ShowWeight();

	    // backgroundColor[0] marks a pair that fits, [1] an overweight one.
	    if (JudgeCanAttach())
	    {
	        background.color = backgroundColor[0];
	    }
	    else
	    {
	        background.color = backgroundColor[1];
	    }
	}
}
