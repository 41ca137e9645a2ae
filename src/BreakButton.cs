/*
 * On click, clears the current slot's saved parts by writing 0 under both its PlayerPrefs keys,
 * then refreshes the robot list.
 */
using UnityEngine;

public class BreakButton : MonoBehaviour
{
	public PartsPanel partsPanel;

	public RobotList robotList;

	void OnClick () {
		PlayerPrefs.SetInt("Armor" + partsPanel.nowShowPartsNum, 0);
		PlayerPrefs.SetInt("Leg" + partsPanel.nowShowPartsNum, 0);
		
		robotList.UpdateRobots();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
