/*
 * Lists the combined stats of the armor and leg in the preview, rebuilding the text only when
 * either previewed part ID changes and clearing it when either is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class RobotInfo : MonoBehaviour
{
    public RobotPreview robotPreview;

    public MyRobotData myrobot;

    public Text[] infoText;

    int count = 0;

    /// <summary>
    /// Starts at -1 so the first Update sees a change for any non-negative part ID and fills the
    /// text.
    /// </summary>
    int[] nowShowNum = new int[] {-1,-1};

	// Use this for initialization
	void Start ()
	{
	}

    /// <summary>
    /// Stats that sum to zero are skipped; the first five shown go into the first text box and the
    /// rest into the second.
    /// </summary>
    void AddText(string name, float stat)
    {
        if (stat != 0)
        {
            if (count < 5)
            {
                infoText[0].text += (name + " : " + stat + "\n");
                count++;
            }
            else
            {
                infoText[1].text += (name + " : " + stat + "\n");
                count++;
            }
        }
    }

	// Update is called once per frame
	void Update () {
	    if (nowShowNum[0] != robotPreview.partsID[0] || nowShowNum[1] != robotPreview.partsID[1])
	    {
	        nowShowNum[0] = robotPreview.partsID[0];
	        nowShowNum[1] = robotPreview.partsID[1];
	        
	        if (nowShowNum[0] == 0 || nowShowNum[1] == 0)
	        {
	            infoText[0].text = string.Empty;
	            infoText[1].text = string.Empty;
	        }
	        else
	        {
	            // Part IDs are 1-based indexes into the owned items, so ID 3 reads myRobot[2].
	            Item armorItem = myrobot.myRobot[nowShowNum[0] - 1];
	            Item legItem = myrobot.myRobot[nowShowNum[1] - 1];

                // Resetting the counter before adding restarts the five-per-column split on each
                // rebuild.
                count = 0;

                infoText[0].text = string.Empty;
                infoText[1].text = string.Empty;

	            AddText("와트",armorItem.Watt+legItem.Watt);
                AddText("속도", armorItem.Speed + legItem.Speed);
                AddText("체력", armorItem.Health + legItem.Health);
                AddText("공격", armorItem.Attack + legItem.Attack);
                AddText("방어", armorItem.Defense + legItem.Defense);
                AddText("사거리", armorItem.Range + legItem.Range);
                AddText("연사", armorItem.Delay + legItem.Delay);
                AddText("방어무시", armorItem.IgnoreDefense + legItem.IgnoreDefense);
                
	        }
	    }
	}
}
