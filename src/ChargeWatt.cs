using UnityEngine;
using UnityEngine.UI;

public class ChargeWatt : MonoBehaviour
{
	public RectTransform bar;
	public Text wattText;
	public NetworkManager networkManager;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		wattText.text = string.Empty + (int)networkManager.nowWatt;
		// The bar width follows the watt ratio; for example, 50 of 200 fills a quarter.
		bar.anchorMax = new Vector2((networkManager.nowWatt / networkManager.maxWatt), 1f);
		bar.offsetMax = new Vector2(0, 0);
	}


}
