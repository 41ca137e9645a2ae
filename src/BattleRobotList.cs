/*
 * Writes each of 8 robot slots from networkManager.MyRobot into the two text arrays. Each array
 * needs at least 8 entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleRobotList : MonoBehaviour
{
	public Text[] robotText;
	public Text[] WattText;

	public NetworkManager networkManager;

	// Use this for initialization
	void Start ()
	{
	}

	public void SetText(){
		for (int i = 0; i < 8; i++) {
			if(networkManager.MyRobot[i] != null){
				robotText[i].text = networkManager.MyRobot[i].name;
				// The Watt value comes from the Robot component on the slot's object, converted to
				// text by string concatenation.
				WattText[i].text = string.Empty + networkManager.MyRobot[i].GetComponent<Robot>().Watt;
			} else {
				// An empty slot gets fixed placeholder text and a blank watt field.
				robotText[i].text = "없음";
				WattText[i].text = string.Empty;
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
