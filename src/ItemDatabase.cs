using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every item of the game, filled in the inspector; found through the "Item_database" tag.
/// </summary>
public class ItemDatabase : MonoBehaviour {
	public List<Item> items = new List<Item>();
}
