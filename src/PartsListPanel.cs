/*
 * Fills this panel in Start with one Slot copy for each entry in myRobots.myRobot whose type
 * matches the panel: weapons when isWeaponList is true, otherwise legs. Each slot gets the Item
 * and its 0-based position in myRobot.
 */
using UnityEngine;

public class PartsListPanel : MonoBehaviour
{
	public Slot Slot;

	public MyRobotData myRobots;

	public bool isWeaponList = true;

	// Use this for initialization
	void Start ()
	{
		for (int i = 0; i < myRobots.myRobot.Count; i++) {

			if(isWeaponList){
				if(myRobots.myRobot[i].itemtype == Item.ItemType.Weapon){
					GameObject spawn = Instantiate (this.Slot.gameObject, this.transform.position, this.transform.rotation)as GameObject;
					spawn.transform.SetParent (this.transform);
					spawn.GetComponent<Slot> ().parts = myRobots.myRobot[i];
					// The list position is stored, not itemID, so duplicate entries of the same
					// part get separate slots.
					spawn.GetComponent<Slot>().slotItemNum = i;
					// SetParent keeps the world scale by default, which can change the local
					// scale, so the local scale is reset to 1.
					spawn.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
				}
			}else {
				if(myRobots.myRobot[i].itemtype == Item.ItemType.Leg){
					GameObject spawn = Instantiate (this.Slot.gameObject, this.transform.position, this.transform.rotation)as GameObject;
					spawn.transform.SetParent (this.transform);
					spawn.GetComponent<Slot> ().parts = myRobots.myRobot[i];
					spawn.GetComponent<Slot>().slotItemNum = i;
					spawn.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
				}
			}

		}
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
