using UnityEngine;

public class RobotRotation : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    // Spins at 100 degrees per second whatever the frame rate.
	    transform.Rotate(Vector3.up*Time.deltaTime*100);
	}
}
