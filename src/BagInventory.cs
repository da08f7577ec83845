using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's money and bag: the amount held of each item ID, weighed through the item
/// database, up to maxWeight.
/// </summary>
public class BagInventory : MonoBehaviour {
	public int money;
	public float maxWeight;
	public List<int> itemIDs = new List<int>(); // held item IDs
	public List<float> itemAmounts = new List<float>(); // amount held of the ID at the same position

	public int Money(){
		return money;
	}

	public void GiveMoney(int amount){
		money += amount;
	}

	public float MaxWeight(){
		return maxWeight;
	}

	public float BagWeight(){
		float weight = 0;
		for(int i = 0; i < itemIDs.Count; i++){
			weight += itemAmounts[i] * FindItem(itemIDs[i]).itemWeight;
		}
		return weight;
	}

	public float HowMany(int id){
		int i = itemIDs.IndexOf(id);
		return i < 0 ? 0 : itemAmounts[i];
	}

	/// <summary>
	/// False, and nothing added, for an ID missing from the database or when the bag would pass
	/// MaxWeight.
	/// </summary>
	public bool AddItem(int id, int amount){
		Item item = FindItem(id);
		if(item == null || BagWeight() + amount * item.itemWeight > maxWeight){
			return false;
		}
		int i = itemIDs.IndexOf(id);
		if(i < 0){
			itemIDs.Add(id);
			itemAmounts.Add(amount);
		}
		else{
			itemAmounts[i] += amount;
		}
		return true;
	}

	public void RemoveItem(int id, int amount){
		UseItem(id, amount);
	}

	/// <summary>
	/// False, and nothing taken, when fewer than amount are held.
	/// </summary>
	public bool UseItem(int id, float amount){
		if(HowMany(id) < amount){
			return false;
		}
		itemAmounts[itemIDs.IndexOf(id)] -= amount;
		return true;
	}

	private Item FindItem(int id){
		ItemDatabase database = GameObject.FindGameObjectWithTag("Item_database").GetComponent<ItemDatabase>();
		return database.items.Find(item => item.itemID == id);
	}
}
