/*
 * Saves the armor and leg pair chosen in robotPreview into PlayerPrefs under keys built from the
 * slot number partsPanel.nowShowPartsNum. It saves only when both parts are set and
 * robotPreview.JudgeCanAttach allows the pair, then refreshes the robot list either way.
 */
using UnityEngine;

public class AssambleButton : MonoBehaviour
{
	public RobotPreview robotPreview;

	public RobotList robotList;
	public PartsPanel partsPanel;
	void OnClick () {
		if(robotPreview.partsID[0] != 0 && robotPreview.partsID[1] != 0 && robotPreview.JudgeCanAttach()){
			PlayerPrefs.SetInt("Armor" + partsPanel.nowShowPartsNum, robotPreview.partsID[0]);
			PlayerPrefs.SetInt("Leg" + partsPanel.nowShowPartsNum, robotPreview.partsID[1]);
		}
		robotList.UpdateRobots();
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
