using UnityEngine;

/// <summary>
/// Start and Update have no effect on the scene.
/// </summary>
public class ArmorInventroy : MonoBehaviour
{


	// Use this for initialization
	void Start ()
	{
		for (int i = 0; i < 3; i++) {
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
