/*
 * Reads the saved armor and leg IDs of eight robots from PlayerPrefs into a 2x8 table and makes
 * each robot slot show matching models, with slot child 0 holding the armor and child 1 the leg.
 * UpdateRobots first removes models that no longer match their saved ID, then spawns models where
 * a slot is empty or holds a different one. An ID of 0 means no part; any other ID is a 1-based
 * index into the owned item list.
 */
using UnityEngine;

public class RobotList : MonoBehaviour
{

    public MyRobotData myrobots;

    public GameObject[] RobotSlot;

    /// <summary>
    /// Row 0 holds armor IDs and row 1 leg IDs; the column is the robot number minus one.
    /// </summary>
    public int[,] partsID = new int[2,8];

    // Use this for initialization
	void Start ()
	{
	    UpdateRobots();
	}

    public void UpdatePartsArray()
    {
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                if (i == 0)
                {
                    // Keys run "Armor1" to "Armor8" and "Leg1" to "Leg8"; GetInt returns 0 for a
                    // missing key, which reads as no part.
                    partsID[i, j] = PlayerPrefs.GetInt("Armor" + (j + 1));
                }
                else
                {
                    partsID[i, j] = PlayerPrefs.GetInt("Leg" + (j + 1));
                }
            }
        }
    }

    public void UpdateRobots()
    {
        UpdatePartsArray();

        // First pass removes stale models. Destroy only takes effect at the end of the frame, so
        // those children still count during the second pass below.
        for (int i = 0; i < RobotSlot.Length; i++)
        {
            int armorID = partsID[0, i];
            int legID = partsID[1, i];

            for (int j = 0; j < RobotSlot[i].transform.childCount; j++)
            {
                if (RobotSlot[i].transform.GetChild(0).childCount != 0)
                {
                    if (armorID == 0)
                    {
                        // A cleared armor ID removes whatever model the slot holds.
                        Destroy(RobotSlot[i].transform.GetChild(0).GetChild(0).gameObject);
                    }
                    else if (myrobots.myRobot[armorID - 1].itemModel.name != RobotSlot[i].transform.GetChild(0).GetChild(0).name )
                    {
                        // A model whose name differs from the saved item's model is stale.
                        Destroy(RobotSlot[i].transform.GetChild(0).GetChild(0).gameObject);                        
                    }                    
                }

                if (RobotSlot[i].transform.GetChild(1).childCount != 0)
                {
                    if (legID == 0)
                    {
                        Destroy(RobotSlot[i].transform.GetChild(1).GetChild(0).gameObject);
                    }
                    else if (myrobots.myRobot[legID - 1].itemModel.name != RobotSlot[i].transform.GetChild(1).GetChild(0).name)
                    {
                        Destroy(RobotSlot[i].transform.GetChild(1).GetChild(0).gameObject);
                    }
                }
            }
        }


        // Second pass spawns models; it indexes RobotSlot up to 7, so eight slots are required.
        for (int i = 0; i < 8; i++)
        {
            int armorID = partsID[0, i];
            int legID = partsID[1, i];

            if (armorID != 0)
            {
                if (RobotSlot[i].transform.GetChild(0).childCount > 0)
                {
                    // Because a stale child destroyed above is still present, a changed ID lands
                    // here and its new model is spawned beside it.
                    if (myrobots.myRobot[armorID - 1].itemModel.name !=
                        RobotSlot[i].transform.GetChild(0).GetChild(0).name)
                    {
                        GameObject parts =
                        Instantiate(myrobots.myRobot[armorID - 1].itemModel,
                            transform.position,
                            myrobots.myRobot[armorID - 1].itemModel.transform.rotation) as GameObject;

                        parts.transform.SetParent(RobotSlot[i].transform.GetChild(0));
                        // Resetting local position and rotation seats the model at the slot's
                        // pivot.
                        parts.transform.localPosition = new Vector3(0, 0, 0);
                        parts.transform.localEulerAngles = new Vector3(0, 0, 0);
                        // Instantiate appends "(Clone)" to the name; cutting at "(" restores the
                        // prefab name so later comparisons with itemModel.name match.
                        parts.name = parts.name.Substring(0, parts.name.IndexOf("("));
                    }
                }
                else
                {
                    GameObject parts =
                        Instantiate(myrobots.myRobot[armorID - 1].itemModel,
                            transform.position,
                            myrobots.myRobot[armorID - 1].itemModel.transform.rotation) as GameObject;

                    parts.transform.SetParent(RobotSlot[i].transform.GetChild(0));
                    parts.transform.localPosition = new Vector3(0, 0, 0);
                    parts.transform.localEulerAngles = new Vector3(0, 0, 0);
                    parts.name = parts.name.Substring(0, parts.name.IndexOf("("));
                    
                }

            }

            // Legs repeat the armor steps under slot child 1.
            if (legID != 0)
            {
                if (RobotSlot[i].transform.GetChild(1).childCount > 0)
                {
                    if (myrobots.myRobot[legID - 1].itemModel.name !=
                        RobotSlot[i].transform.GetChild(1).GetChild(0).name)
                    {
                        GameObject parts =
                            Instantiate(myrobots.myRobot[legID - 1].itemModel,
                                transform.position,
                                myrobots.myRobot[legID - 1].itemModel.transform.rotation) as GameObject;

                        parts.transform.SetParent(RobotSlot[i].transform.GetChild(1));
                        parts.transform.localPosition = new Vector3(0, 0, 0);
                        parts.transform.localEulerAngles = new Vector3(0, 0, 0);
                        parts.name = parts.name.Substring(0, parts.name.IndexOf("("));
                    }
                }
                else
                {
                    GameObject parts =
                        Instantiate(myrobots.myRobot[legID - 1].itemModel,
                            transform.position,
                            myrobots.myRobot[legID - 1].itemModel.transform.rotation) as GameObject;

                    parts.transform.SetParent(RobotSlot[i].transform.GetChild(1));
                    parts.transform.localPosition = new Vector3(0, 0, 0);
                    parts.transform.localEulerAngles = new Vector3(0, 0, 0);
                    parts.name = parts.name.Substring(0, parts.name.IndexOf("("));
                }

            }
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
