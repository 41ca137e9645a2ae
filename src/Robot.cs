using UnityEngine;

using System.Collections;

public class Robot : MonoBehaviour
{
	public NetworkManager networkManager;

	public GameObject TargetRobot;

	public int Watt;
	public int Attack;
	public int IgnoreDefense;

	public int Speed;
	public int Delay;
	public float Range;
	public int Health;
	public int Defense;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine("Fire");
	}

	// The weapon attacks the target once every Delay / 100 seconds.
	IEnumerator Fire ()
	{
		while (true) {
			if (TargetRobot != null) {
				BroadcastMessage("Attack");
			}
			yield return new WaitForSeconds(Delay / 100f);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// The nearest enemy robot within Range, else the enemy base within Range, else none.
		TargetRobot = null;
		float nearest = Range;
		foreach (GameObject enemy in networkManager.EnemyRobotInField) {
			float distance = Vector3.Distance(transform.position, enemy.transform.position);
			if (distance <= nearest) {
				nearest = distance;
				TargetRobot = enemy;
			}
		}

		GameObject enemyBase = networkManager.enemyBase.gameObject;
		if (TargetRobot == null && Vector3.Distance(transform.position, enemyBase.transform.position) <= Range) {
			TargetRobot = enemyBase;
		}

		// With no target it walks toward the enemy base, Speed / 100 units a second.
		if (TargetRobot == null) {
			transform.position = Vector3.MoveTowards(transform.position, enemyBase.transform.position, Speed / 100f * Time.deltaTime);
		}
	}
}
