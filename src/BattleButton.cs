/*
 * Sends a "join" event with no payload on click, and shows the wait panel once the server answers
 * with "ConnectSuccess".
 */
using UnityEngine;
using SocketIO;

public class BattleButton : MonoBehaviour
{
	public GameObject waitPanel;
	public SocketIOComponent socket;


	void OnClick(){
		socket.Emit("join");
	}

	public void ConnectSuccess(SocketIOEvent e){
		waitPanel.SetActive (true);
	}

	// Use this for initialization
	void Start ()
	{
		// The handler must be registered before the reply arrives, so it is registered in Start.
		socket.On ("ConnectSuccess", ConnectSuccess);
	}
}
