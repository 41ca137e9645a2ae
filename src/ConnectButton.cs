/*
 * Joins a socket.io server by name and relays chat messages. Both outgoing events serialize the
 * shared userinfo dictionary, which Start seeds with "name" and "chat", so every payload carries
 * both keys. Incoming "ConnectSuccess" swaps the login panel for the chat panel, and "Message"
 * appends a line to chattedText.
 */
using UnityEngine;
using System.Collections.Generic;
using SocketIO;
using UnityEngine.UI;

public class ConnectButton : MonoBehaviour
{
	public SocketIOComponent socket;
	public InputField userName;
	public InputField roomName;
	public GameObject panel;
	public GameObject ChatPanel;

	public InputField chatMsg;
	public Text chattedText;


	Dictionary<string, string> userinfo = new Dictionary<string, string>();
	JSONObject jdata;

	// Use this for initialization
	void Start ()
	{
		// Seeding "chat" with a space means the join payload already has a chat field before
		// anything is typed.
		userinfo.Add ("name", "nm");
		userinfo.Add ("chat", " ");


		socket.On ("ConnectSuccess", ConnectSuccess);
		socket.On ("Message", Message);
	}

	public void Message(SocketIOEvent e){
		// ToString on a JSON string value keeps its quotes, so they are stripped before display.
		string name = e.data ["name"].ToString().Replace("\"","");
		string chat = e.data ["chat"].ToString().Replace("\"","");
		chattedText.text = chattedText.text + "\n" +  name + " : " + chat;
	}


	public void ConnectSuccess(SocketIOEvent e){
		print ("success");
		panel.SetActive (false);
		ChatPanel.SetActive (true);
	}

	void Connect(){
		// Only the name is updated here; "chat" keeps whatever value it last had.
		userinfo ["name"] = userName.text;

		jdata = new JSONObject(userinfo);
		socket.Emit ("join", jdata);
	}

	void Chat(){
		// Empty input is not sent, and the field is cleared after sending.
		if (chatMsg.text.Length > 0)
		{
			userinfo ["chat"] = chatMsg.text;
			jdata = new JSONObject(userinfo);
			socket.Emit ("message", jdata);
			chatMsg.text = string.Empty;
		}
	}
}
