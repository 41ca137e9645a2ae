using UnityEngine;

public class Base : MonoBehaviour
{
	public Transform bar;
	public float nowHealth;
	public float Health = 20000;

	public NetworkManager networkManager;



	// Use this for initialization
	void Start () {
		nowHealth = Health;
	}
	
	// Update is called once per frame
	void Update () {
		bar.localScale = new Vector3(nowHealth / Health, 1, 1);

		// Ending is triggered only once health drops below zero, so exactly zero leaves the match
		// running.
		if (nowHealth < 0) {
			networkManager.isEnd = true;
		}
	}

	public void Damage(int damage){
		nowHealth -= damage;
	}
}
