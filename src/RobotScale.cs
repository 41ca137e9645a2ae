using UnityEngine;
using UnityEngine.UI;

public class RobotScale : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	    
	}

    // Update is called once per frame
	void Update ()
	{
	}
}
