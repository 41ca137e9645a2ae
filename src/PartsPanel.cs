using UnityEngine;

public class PartsPanel : MonoBehaviour
{
	/// <summary>
	/// Robot slot number used in the Armor and Leg PlayerPrefs keys.
	/// </summary>
	public int nowShowPartsNum = 1;

	void SelectRobot(){

	}


	// Update is called once per frame
	void Update ()
	{

	}
}
