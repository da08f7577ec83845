using UnityEngine;

// shop items to create shop
[System.Serializable]
public class ItemShop {
	/// <summary>
	/// Stays -1 until an item is assigned.
	/// </summary>
	public int itemID = -1; // id on item data base
	public bool canSell; 
	public bool canBuy;
	public int sellPrice; // sell for how much
	public int buyPrice; // buy for how much
}
