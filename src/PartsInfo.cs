/*
 * Lists the stats of the part selected in robotPreview.partsID[isLeg] across two text columns. The
 * columns are rebuilt only when that selection changes, and stats equal to 0 are left out.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartsInfo : MonoBehaviour
{
	/// <summary>
	/// Used directly as the index into partsID, so it should be 0 (armor) or 1 (leg).
	/// </summary>
	public int isLeg;

	public RobotPreview robotPreview;
	
	public MyRobotData myrobot;

	public Text[] infoText;

	int count;
	/// <summary>
	/// Starting at -1, no valid selection matches, so the first Update always fills the columns.
	/// </summary>
	int nowShowNum = -1;

	// Use this for initialization
	void Start ()
	{

	}

	/// <summary>
	/// The first four non-zero stats go to infoText[0] and later ones to infoText[1]. For example,
	/// a part with non-zero Watt, MaxWeight, Speed, Health and Defense puts Defense alone in the
	/// second column.
	/// </summary>
	void AddText(string name, float stat){
		if (stat != 0) {
			if(count < 4){
				infoText[0].text = infoText[0].text + name + " : " + stat + "\n";
				count ++;
			} else {
				infoText[1].text = infoText[1].text + name + " : " + stat + "\n";
				count ++;
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (nowShowNum != robotPreview.partsID [isLeg]) {
			nowShowNum = robotPreview.partsID [isLeg];
			if(nowShowNum == 0){
				infoText[0].text = string.Empty;
				infoText[1].text = string.Empty;
			} else {
				// A selection value n reads entry n-1 of myrobot.myRobot, because 0 means no part.
				Item parts = myrobot.myRobot[nowShowNum-1];
				// count is reset before each rebuild so the column split starts over.
				count = 0;	

				infoText[0].text = string.Empty;
				infoText[1].text = string.Empty;
				AddText("와트", parts.Watt);
				AddText("하중", parts.MaxWeight);
				AddText("무게", parts.Weight);
				AddText("속도", parts.Speed);
				AddText("체력", parts.Health);
				AddText("공격", parts.Attack);
				AddText("방어", parts.Defense);
				AddText("사거리", parts.Range);
				AddText("연사", parts.Delay);
				AddText("방어무시", parts.IgnoreDefense);
				
			}
		}
	}
}
