/*
 * Plain data record for one part: a name, an id, a type (weapon or leg), a model prefab and a set
 * of integer stats, with Range as the only float. The full constructor copies its fourteen
 * arguments into the fields in declaration order.
 */
using UnityEngine;

public class Item
{

	public enum ItemType{
		Weapon,
		Leg
	}

	public string itemName;
	public int itemID;
	public ItemType itemtype;
	public GameObject itemModel;

	public int Watt;
	public int MaxWeight;
	public int Weight;
	public int Speed;
	public int Health;
	public int Attack;
	public int Delay;
	public float Range;
	public int Defense;
	public int IgnoreDefense;

	public Item(string name, int id, ItemType type, GameObject model, int watt, int maxWeight, int weight, int speed, int health, int attack, int delay, float range, int defense, int ignoreDefense){
		itemName = name;
		itemID = id;
		itemtype = type;
		itemModel = model;
		Watt = watt;
		MaxWeight = maxWeight;
		Weight = weight;
		Speed = speed;
		Health = health;
		Attack = attack;
		Delay = delay;
		Range = range;
		Defense = defense;
		IgnoreDefense = ignoreDefense;
	}

	/// <summary>
	/// Leaves every field at its default: 0, null or the first enum value (Weapon).
	/// </summary>
	public Item(){

	}
}
