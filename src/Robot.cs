using UnityEngine;

public class Robot : MonoBehaviour
{
	public NetworkManager networkManager;

	public GameObject TargetRobot;

	public int Watt;
	public int Attack;
	public int IgnoreDefense;
}
