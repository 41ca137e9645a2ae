/*
 * On click, loads the scene named "main" through Application.LoadLevel.
 */
using UnityEngine;

public class GotoMenuButton : MonoBehaviour
{
	void OnClick(){
		Application.LoadLevel ("main");
	}

	void Update ()
	{

	}
}
