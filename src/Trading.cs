/*
 * When an object tagged Player enters this trigger, its item list is passed to the GUI_shop on
 * gui_shop for drawing.
 */
using UnityEngine;
using System.Collections.Generic;

public class Trading : MonoBehaviour {

	
	public GameObject gui_shop;
	
	public List<ItemShop> itemInShop = new List<ItemShop>();
	
	
	void OnTriggerEnter(Collider col)
	{
		if(col.transform.tag == "Player")
		{
			gui_shop.GetComponent<GUI_shop>().DrawShop(itemInShop);
		}
	}
}
