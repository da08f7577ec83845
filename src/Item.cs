using UnityEngine;

// item of the item database
[System.Serializable]
public class Item {
	public int itemID; // id on item data base
	public string itemName;
	public string itemDesc;
	public Texture2D itemIcon;
	public int itemPower; // damage of a weapon, energy of a consumable
	public float itemWeight; // weight of one piece
	public Type itemType;

	public enum Type {
		Weapon,
		Consumable
	}
}
