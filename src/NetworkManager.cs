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

	public GameObject[] MyRobot = new GameObject[8];

	public List<GameObject> EnemyRobotInField = new List<GameObject>();
}
