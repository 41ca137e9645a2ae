/*
 * Waits for the server's match-found event, then disables the cancel button, pauses briefly, fades
 * the screen to opaque and loads the game scene once the fade time has passed.
 */
using SocketIO;
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;

public class MatchManager : MonoBehaviour
{

	public SocketIOComponent socket;

	public Button waitCancelButton;
	
	bool isMatchingSuccess;

	public Image fader;
	float fadeTime = 1.0f;

	public void MatchingSuccess (SocketIOEvent e)
	{
		StartCoroutine ("StartMatch");
	}

	IEnumerator StartMatch ()
	{
        waitCancelButton.enabled = false;

        yield return new WaitForSeconds(0.5f);
		
		isMatchingSuccess = true;
		
		fader.gameObject.SetActive (true);
		// UI fade 끝날 때 까지 대기
		yield return new WaitForSeconds (fadeTime);
		Application.LoadLevel ("game");
	}

	void Start ()
	{
		socket.On ("MatchingSuccess", MatchingSuccess);
	}
	
	void Update ()
	{
		if (isMatchingSuccess) {
			// Alpha rises by deltaTime/fadeTime each frame, so it climbs by 1 over fadeTime
			// seconds, matching the wait before the scene loads.
			fader.color += new Color (0, 0, 0, Time.deltaTime / fadeTime);
		} 
	}
}
