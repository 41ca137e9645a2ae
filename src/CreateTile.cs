using UnityEngine;

public class CreateTile : MonoBehaviour
{
	public GameObject tile;

	// Use this for initialization
	void Start ()
	{
		// Builds a 41 by 65 grid of tiles spaced 0.32 units apart, with i running from -20 to 20
		// and j from -32 to 32.
		for (int i = -20; i < 21; i++) {
			for (int j = -32; j < 33; j++) {
				GameObject tileComp = Instantiate(tile, this.transform.position, this.transform.rotation)as GameObject;
				tileComp.transform.SetParent(this.gameObject.transform);
				tileComp.transform.localPosition = new Vector3(0.32f * i, 0.32f * j, 0);
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
