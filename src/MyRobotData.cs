using UnityEngine;
using System.Collections.Generic;

public class MyRobotData : MonoBehaviour
{

	public ItemDataBase robotDB;

	public List<Item> myRobot = new List<Item>();


	// Use this for initialization
	void Start ()
	{
		// Each database part is added twice, so the inventory holds two of every part.
		for (int i = 0; i < robotDB.items.Count; i++) {
			myRobot.Add(robotDB.items[i]);
			myRobot.Add(robotDB.items[i]);
		}


		DontDestroyOnLoad (this.gameObject);
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
