using UnityEngine;
using SocketIO;

using System.Collections.Generic;

public class NetworkManager : MonoBehaviour
{
	public SocketIOComponent socket;

	public int team;

	public bool isEnd = false;

	public float nowWatt;
	public float maxWatt;
	// Watt charged each second.
	public float chargeSpeed = 50;

	public GameObject[] MyRobot = new GameObject[8];

	public List<GameObject> EnemyRobotInField = new List<GameObject>();
	/// <summary>
	/// This player's deployed robots, in the order the other player added them to its
	/// EnemyRobotInField, so that an index names the same robot on both sides.
	/// </summary>
	public List<GameObject> MyRobotInField = new List<GameObject>();

	public BattleRobotList battleRobotList;
	public Transform myBase;
	public Transform enemyBase;
	public GameObject endPanel;

	MyRobotData myRobotData;

	Dictionary<string, string> robotInfo = new Dictionary<string, string>();

	// Use this for initialization
	void Start ()
	{
		myRobotData = FindObjectOfType<MyRobotData>();
		for (int i = 0; i < MyRobot.Length; i++) {
			int armor = PlayerPrefs.GetInt("Armor" + (i + 1));
			int leg = PlayerPrefs.GetInt("Leg" + (i + 1));
			MyRobot[i] = (armor != 0 && leg != 0) ? BuildRobot(armor, leg) : null;
		}
		battleRobotList.SetText();

		socket.On("MatchingSuccess", MatchingSuccess);
		socket.On("createRobot", CreateRobot);
		socket.On("attackRobot", AttackRobot);
		// The server pairs the two players of the game again and answers with their teams.
		socket.Emit("join");
	}

	/// <summary>
	/// An inactive robot named after its parts, its stats the sums of theirs as RobotInfo shows
	/// them, with the two part models as children. Part IDs are 1-based indexes into myRobot.
	/// </summary>
	GameObject BuildRobot(int armor, int leg)
	{
		Item armorItem = myRobotData.myRobot[armor - 1];
		Item legItem = myRobotData.myRobot[leg - 1];
		GameObject robotObject = new GameObject(armorItem.itemName + " " + legItem.itemName);
		robotObject.SetActive(false);

		Robot robot = robotObject.AddComponent<Robot>();
		robot.networkManager = this;
		robot.Watt = armorItem.Watt + legItem.Watt;
		robot.Speed = armorItem.Speed + legItem.Speed;
		robot.Health = armorItem.Health + legItem.Health;
		robot.Attack = armorItem.Attack + legItem.Attack;
		robot.Defense = armorItem.Defense + legItem.Defense;
		robot.Range = armorItem.Range + legItem.Range;
		robot.Delay = armorItem.Delay + legItem.Delay;
		robot.IgnoreDefense = armorItem.IgnoreDefense + legItem.IgnoreDefense;

		foreach (Item item in new Item[] { armorItem, legItem }) {
			GameObject parts = Instantiate(item.itemModel, robotObject.transform.position, item.itemModel.transform.rotation) as GameObject;
			parts.transform.SetParent(robotObject.transform);
			parts.name = parts.name.Substring(0, parts.name.IndexOf("("));
		}
		return robotObject;
	}

	/// <summary>
	/// Deploys robot num (1 to 8) at our base when nowWatt covers its Watt.
	/// </summary>
	public void Deploy(int num)
	{
		if (MyRobot[num - 1] == null || nowWatt < MyRobot[num - 1].GetComponent<Robot>().Watt) {
			return;
		}
		nowWatt -= MyRobot[num - 1].GetComponent<Robot>().Watt;

		GameObject robot = Instantiate(MyRobot[num - 1], myBase.position, MyRobot[num - 1].transform.rotation) as GameObject;
		robot.name = robot.name.Substring(0, robot.name.IndexOf("("));
		robot.SetActive(true);
		MyRobotInField.Add(robot);

		robotInfo["armor"] = string.Empty + PlayerPrefs.GetInt("Armor" + num);
		robotInfo["leg"] = string.Empty + PlayerPrefs.GetInt("Leg" + num);
		socket.Emit("createRobot", new JSONObject(robotInfo));
	}

	public void MatchingSuccess(SocketIOEvent e){
		team = Value(e, "team");
	}

	/// <summary>
	/// The other player's robot stands at the enemy base; its Robot stays disabled because the
	/// other player drives it.
	/// </summary>
	public void CreateRobot(SocketIOEvent e){
		GameObject robot = BuildRobot(Value(e, "armor"), Value(e, "leg"));
		robot.transform.position = enemyBase.position;
		robot.GetComponent<Robot>().enabled = false;
		robot.SetActive(true);
		EnemyRobotInField.Add(robot);
	}

	/// <summary>
	/// Both players apply every attack. When team is ours we attacked the enemy's base (num -1)
	/// or robot; otherwise ours was attacked.
	/// </summary>
	public void AttackRobot(SocketIOEvent e){
		bool isOurAttack = Value(e, "team") == team;
		int num = Value(e, "num");
		int damage = Value(e, "damage");

		if (num == -1) {
			(isOurAttack ? enemyBase : myBase).GetComponent<Base>().Damage(damage);
			return;
		}

		List<GameObject> robots = isOurAttack ? EnemyRobotInField : MyRobotInField;
		// An attack on a robot already taken out names none.
		if (num < robots.Count) {
			Robot robot = robots[num].GetComponent<Robot>();
			robot.Health -= damage * (100 - Mathf.Max(0, robot.Defense - Value(e, "IgnoreDefense"))) / 100;
			if (robot.Health <= 0) {
				robots.RemoveAt(num);
				Destroy(robot.gameObject);
			}
		}
	}

	// Values come as JSON text, strings with their quotes.
	int Value(SocketIOEvent e, string key){
		return int.Parse(e.data[key].ToString().Replace("\"", ""));
	}

	// Update is called once per frame
	void Update ()
	{
		nowWatt = Mathf.Min(maxWatt, nowWatt + chargeSpeed * Time.deltaTime);

		if (isEnd) {
			endPanel.SetActive(true);
		}
	}
}
