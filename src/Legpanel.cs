/*
 * Shows the leg chosen in robotPreview.partsID[1] as a 3D model inside this panel. Every frame
 * UpdateModel compares that value with nowShowPartsNum and, when needed, destroys the model under
 * the holder transform (first child of this object's second child) and instantiates the chosen
 * part's itemModel there. partsID[1] is used as a 1-based index into myrobot.myRobot, and 0 means
 * no leg.
 */
using UnityEngine;

public class Legpanel : MonoBehaviour
{
	public RobotList robotList;
	
	public PartsPanel partsPanel;
	
	public MyRobotData myrobot;
	
	public RobotPreview robotPreview;
	
	/// <summary>
	/// Last partsID[1] value acted on; starting at 0, nothing is spawned until a leg is picked.
	/// </summary>
	public int nowShowPartsNum = 0;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		UpdateModel ();
	}
	
	
	void UpdateModel(){
		if (robotPreview.partsID [1] != nowShowPartsNum) {
			nowShowPartsNum = robotPreview.partsID [1];
			
			int i = nowShowPartsNum;
			
			// If a model is already shown, 0 only removes it. Any other value replaces it only
			// when the names differ, so picking an entry with the same model keeps the existing
			// instance.
			if (this.transform.GetChild (1).GetChild (0).childCount > 0) {
				if(i == 0){
					Destroy (this.transform.GetChild (1).GetChild (0).GetChild (0).gameObject);
				}
				else	if(myrobot.myRobot[i-1].itemModel.name != this.transform.GetChild (1).GetChild (0).GetChild (0).name){
					Destroy (this.transform.GetChild (1).GetChild (0).GetChild (0).gameObject);
					
					GameObject spawn = Instantiate (myrobot.myRobot[i-1].itemModel, this.transform.position, myrobot.myRobot[i-1].itemModel.transform.rotation)as GameObject;
					spawn.transform.SetParent (this.transform.GetChild (1).GetChild (0));
					spawn.transform.localPosition = new Vector3(0, 0, 0);
					spawn.transform.localEulerAngles = new Vector3(0, 0, 0);
					// Cutting the name at "(" removes Unity's "(Clone)" suffix, so later frames
					// can compare it with the prefab name.
					spawn.name = spawn.name.Substring(0, spawn.name.IndexOf("("));
				}
				
			} else {
				if(i != 0){
					GameObject spawn = Instantiate (myrobot.myRobot[i-1].itemModel, this.transform.position, myrobot.myRobot[i-1].itemModel.transform.rotation)as GameObject;
					spawn.transform.SetParent (this.transform.GetChild (1).GetChild (0));
					spawn.transform.localPosition = new Vector3(0, 0, 0);
					spawn.transform.localEulerAngles = new Vector3(0, 0, 0);
					spawn.name = spawn.name.Substring(0, spawn.name.IndexOf("("));
				}
			}
		} else {
			int i = robotPreview.partsID [1];
			// Even with an unchanged selection, a shown model whose name does not match the
			// selected leg is swapped for the correct one.
			if (this.transform.GetChild (1).GetChild (0).childCount > 0 && this.transform.GetChild (1).GetChild (0).GetChild (0).name != myrobot.myRobot[robotPreview.partsID[1]-1].itemModel.name) {
				Destroy (this.transform.GetChild (1).GetChild (0).GetChild (0).gameObject);
				
				GameObject spawn = Instantiate (myrobot.myRobot[i-1].itemModel, this.transform.position, myrobot.myRobot[i-1].itemModel.transform.rotation)as GameObject;
				spawn.transform.SetParent (this.transform.GetChild (1).GetChild (0));
				spawn.transform.localPosition = new Vector3(0, 0, 0);
				spawn.transform.localEulerAngles = new Vector3(0, 0, 0);
				spawn.name = spawn.name.Substring(0, spawn.name.IndexOf("("));
			}
		}
	}
}
