/*
 * When Attack runs and the owning robot has a target, it plays the sound, spawns an effect half a
 * unit above the target and reports the hit to the server as an "attackRobot" event over the
 * parent robot's network manager socket.
 */
using UnityEngine;
using SocketIO;

using System.Collections.Generic;

public class MuchineGun : MonoBehaviour
{
    public GameObject particle;
    public AudioSource AS;

    JSONObject jdata;
    
    Robot robot;

    /// <summary>
    /// Reused between attacks; each emit overwrites all four keys before the JSON is built, so no
    /// stale value is sent.
    /// </summary>
    Dictionary<string, string> attackInfo = new Dictionary<string, string>();

    // Use this for initialization
    void Start()
    {
        robot = transform.parent.GetComponent<Robot>();
    }

    void Attack()
    {

        if (robot.TargetRobot != null)
        {
            AS.Play();
            Instantiate(particle, robot.TargetRobot.transform.position + new Vector3(0, 0.5f, 0), transform.rotation);

            if (robot.networkManager.EnemyRobotInField.Contains(robot.TargetRobot))
            {
                attackInfo["team"] = string.Empty + robot.networkManager.team;
                // The server receives the target's position in EnemyRobotInField as its number.
                attackInfo["num"] = string.Empty + robot.networkManager.EnemyRobotInField.IndexOf(robot.TargetRobot);
                attackInfo["damage"] = string.Empty + robot.Attack;
                attackInfo["IgnoreDefense"] = string.Empty + robot.IgnoreDefense;

                jdata = new JSONObject(attackInfo);
                robot.networkManager.socket.Emit("attackRobot", jdata);
            }
            else if (robot.TargetRobot.name == "EnemyBase")
            {
                attackInfo["team"] = string.Empty + robot.networkManager.team;
                // The base is not in the enemy list, so it is sent with number -1.
                attackInfo["num"] = "-1";
                attackInfo["damage"] = string.Empty + robot.Attack;
                attackInfo["IgnoreDefense"] = string.Empty + robot.IgnoreDefense; 

                jdata = new JSONObject(attackInfo);
                robot.networkManager.socket.Emit("attackRobot", jdata);
            }
        }
    }

 
    // Update is called once per frame
    void Update()
    {

    }
}
