/*
 * Attack behaviour for a weapon on a child of a robot: Start takes the parent's Robot component,
 * and Attack uses its TargetRobot, stats and networkManager. Each hit plays the sound and spawns
 * the particle effect. It then emits an "attackRobot" event with team, target number, damage and
 * IgnoreDefense as strings. An enemy robot is sent as its index in EnemyRobotInField, and the
 * enemy base as -1.
 */
using UnityEngine;
using System.Collections.Generic;

public class HamorShock : MonoBehaviour
{
	public GameObject particle;
	public AudioSource AS;


	/// <summary>
	/// Reused across attacks; every emit overwrites all four keys first.
	/// </summary>
	Dictionary<string, string> attackInfo = new Dictionary<string, string>();
	JSONObject jdata;

	Robot robot;



	// Use this for initialization
	void Start ()
	{
		// This object must be a direct child of an object carrying a Robot component.
		robot = transform.parent.GetComponent<Robot>();
	}
	
	void Attack(){
		if (robot.TargetRobot != null) {
			AS.Play ();
			// The effect is placed 0.5 units above the target.
			Instantiate (particle, robot.TargetRobot.transform.position + new Vector3 (0, 0.5f, 0), transform.rotation);
			
			if(robot.networkManager.EnemyRobotInField.Contains(robot.TargetRobot)){
				attackInfo["team"] = string.Empty + robot.networkManager.team;
				attackInfo["num"] = string.Empty + robot.networkManager.EnemyRobotInField.IndexOf(robot.TargetRobot);
				attackInfo["damage"] = string.Empty + robot.Attack;
				attackInfo["IgnoreDefense"] = string.Empty + robot.IgnoreDefense;


				jdata = new JSONObject(attackInfo);
				robot.networkManager.socket.Emit("attackRobot", jdata);
			} else if(robot.TargetRobot.name == "EnemyBase"){
				attackInfo["team"] = string.Empty + robot.networkManager.team;
				attackInfo["num"] = "-1";
				attackInfo["damage"] = string.Empty + robot.Attack;
				attackInfo["IgnoreDefense"] = string.Empty + robot.IgnoreDefense;



				jdata = new JSONObject(attackInfo);
				robot.networkManager.socket.Emit("attackRobot", jdata);
			}		
		}
	}
}
