/*
 * Builds the fixed catalogue of eight parts in Awake and keeps this object alive across scene
 * loads. Entries 0 to 3 are weapons and 4 to 7 are legs. Each itemID equals the entry's list
 * position, and each entry's model is taken from ItemModel at that same position.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemDataBase : MonoBehaviour {
	/// <summary>
	/// Must hold at least 8 prefabs, or the Awake calls index past its end.
	/// </summary>
	public GameObject[] ItemModel;

	public List<Item> items = new List<Item>();

	/// <summary>
	/// DontDestroyOnLoad keeps the catalogue loaded when a new scene loads.
	/// </summary>
	void Start(){
		DontDestroyOnLoad (this.gameObject);
	}

	/// <summary>
	/// Filling the list in Awake makes it ready before any Start reads it.
	/// </summary>
	void Awake ()
	{
		//name, id, type, model, watt, maxweight, weight, speed, health, attack, delay, range, defense, ignoredefense
		items.Add (new Item ("머신건", 0, Item.ItemType.Weapon, ItemModel[0], 20, 0, 50, 0, 0, 15, 100, 0.8f, 0, 0));
		// Weapons leave MaxWeight, Speed, Health and Defense at 0, and legs leave Weight, Attack,
		// Delay and Range at 0. This entry is the only one with a non-zero IgnoreDefense (100).
		items.Add (new Item ("데빌클로", 1, Item.ItemType.Weapon, ItemModel[1], 280, 0, 70, 0, 0, 60, 50, 1.4f, 0, 100));
		items.Add (new Item ("해머쇼크", 2, Item.ItemType.Weapon, ItemModel[2], 300, 0, 100, 0, 0, 100, 50, 0.5f, 0, 0));
		items.Add (new Item ("팔랑스", 3, Item.ItemType.Weapon, ItemModel[3], 150, 0, 110, 0, 0, 80, 150, 2.2f, 0, 0));
		items.Add (new Item ("키위", 4, Item.ItemType.Leg, ItemModel[4], 35, 50, 0, 90, 300, 0, 0, 0, 3, 0));
		items.Add (new Item ("탱커", 5, Item.ItemType.Leg, ItemModel[5], 300, 125, 0, 85, 400, 0, 0, 0, 80, 0));
		items.Add (new Item ("카소와리", 6, Item.ItemType.Leg, ItemModel[6], 100, 80, 0, 95, 600, 0, 0, 0, 20, 0));
		items.Add (new Item ("엠블러", 7, Item.ItemType.Leg, ItemModel[7], 150, 120, 0, 60, 400, 0, 0, 0, 10, 0));
	}
}
