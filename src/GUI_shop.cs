using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shop window for up to six goods, with a sell button, icon, buy button and owned count per row,
/// and a tooltip panel at its right.
/// </summary>
public class GUI_shop: MonoBehaviour
{
	private Texture2D label_texture;			//reference to prefab label texture
	private Texture2D window_texture;			//reference to prefab window texture
	private Texture2D selected_item_texture;	//reference to prefab selected item texture
	
	//GUI parameters //elements x position
	private int offset_y0;				//element Y position from screen
	private int offset_y1;			//element Y position from screen
	private int offset_y2;				//element Y position from screen
	private int offset_x0;				//element X position from screen
	//GUI elements' X offset
	private int offset_x1;					//element X position from element
	private int label_width;
	private int label_height;
	private int offset_x2;					//element X position from element
	private int button_width;
	private int button_height;
	private int offset_x3;					//element X position from element
	private int item_width;
	private int item_height;
	private int offset_x4;					//element X position from element
	//window
	private int window_width;
	private int window_height;
	//tooltip
	private int tooltip_offset_x;
	private int tooltip_x;
	private int tooltip_y;
	private int tooltip_width;
	private int tooltip_height;
	
	private List<ItemShop> itemInShop = new List<ItemShop>();
	private int selecting_item = -1;
	
	/// <summary>
	/// Entry point: stores the list, enables this script, recomputes layout, opens the tooltip and
	/// disables touch control, inventory, console and bag scripts until the close button restores
	/// them.
	/// </summary>
	public void DrawShop(List<ItemShop> loadItemInShop)
	{
		itemInShop = loadItemInShop;
		
		enabled = true;// włączenie skryptu GUI_shop
		// Start is called directly because the layout must exist before the tooltip rectangle
		// below is built from it.
		Start();		//wywołanie właściwości danego skryptu - ustawienie rozmiaru itp itd w oddzielnej funkcji
		//włączenie GUI_tooltip
		GameObject.Find("GUI_tooltip").GetComponent<GUI_tooltip>().Create(new Rect(tooltip_x, tooltip_y,tooltip_width, tooltip_height));
		//wyłączenie poszczególnych elementów interfejsu;
		GameObject.FindGameObjectWithTag("ControlFreak").GetComponent<TouchController>().enabled = false; //wyłączenie skryptu kontroli za pomocą touchpad
		GameObject.FindGameObjectWithTag("Player").GetComponent<GUI_inventory>().enabled = false;		//wyłączenie skryptu GUI_inventory - ekwipunku
		GameObject.Find("GUI_console").GetComponent<GUI_console>().enabled = false;						//wyłączenie skryptu GUI_console - konsola
		GameObject.FindGameObjectWithTag("Player").GetComponent<BagInventory>().enabled = false; 		//wyłączenie skryptu do obliczania money itp
	}
	
	void Start()
	{
		// Resets the highlight each time the shop opens so a row from the previous list is not
		// shown selected.
		selecting_item = -1;
		label_texture 			= Resources.Load<Texture2D>("Bufor/red_bufor");	//załadowanie tekstrury etykiety
		window_texture 			= Resources.Load<Texture2D>("tooltip_image");	//załadowanie tekstury faktycznego okna
		selected_item_texture	= Resources.Load<Texture2D>("slot_selected_image");	//załadowanie tekstury wybranego slotu
		//GUI parameters //elements x position
		//////
		offset_y0 				= (int)(0.03f * Screen.height + 0.5f);
		offset_y1				= (int)(0.1f * Screen.height + 0.5f);	//element Y position from screen
		offset_y2				= (int)(0.14f * Screen.height + 0.5f);		//element Y position from screen
		//////
		offset_x1				= (int)(0.015f * Screen.height + 0.5f);					//element X position from element
		label_width				= (int)(0.13f * Screen.height + 0.5f);
		label_height			= (int)(0.06f * Screen.height + 0.5f);
		//////
		offset_x2				= (int)(0.015f * Screen.height + 0.5f);					//element X position from element
		button_width			= (int)(0.15f * Screen.height + 0.5f);
		button_height			= (int)(0.1f * Screen.height + 0.5f);
		//////
		offset_x3				= (int)(0.05f * Screen.height + 0.5f);					//element X position from element
		item_width				= (int)(0.14f * Screen.height + 0.5f);
		item_height				= (int)(0.14f * Screen.height + 0.5f);
		//////
		offset_x4				= (int)(0.05f * Screen.height + 0.5f);					//element X position from element
		//window
		window_width 			= 2 * offset_x1 +2 * label_width + 2 * offset_x2 + 2 * button_width + 2 * offset_x3 + item_width;	//szerokość okna
		// One header row plus six item rows, matching the six-item limit in OnGUI.
		window_height			= 1 * offset_y1 + offset_y2 * 6;	//wysokość okna
		//tooltip
		tooltip_offset_x		= (int)(0.01f * Screen.height + 0.5f);
		tooltip_width			= (int)(0.5f * Screen.height + 0.5f);
		tooltip_height			= window_height;
		//
		offset_x0				= (Screen.width - window_width - tooltip_offset_x - tooltip_width)/2;	//element X position from screen
		tooltip_x				= offset_x0 + window_width + tooltip_offset_x;
		tooltip_y				= offset_y0;
	}
	
	void OnGUI()
	{
		//////////////////////GUI STYLE//////////////////////////////////////////
		GUIStyle guiLabelStyle 			= new GUIStyle();
		guiLabelStyle.alignment			= TextAnchor.MiddleCenter;
		float fontSize 					= (int)(15f*Screen.height/330f);
		//////////////////////TEMP VALUE//////////////////////////////////////////
		ItemDatabase database = GameObject.FindGameObjectWithTag("Item_database").GetComponent<ItemDatabase>();
		//////////////////////////BACKGROUND GUI///////////////////////////////////////////
		GUI.DrawTexture(new Rect(offset_x0, offset_y0, window_width, window_height),  window_texture);	//	TŁO
		GUI.Label(new Rect(offset_x0 + offset_x1 + label_width + offset_x2, offset_y0, button_width, button_height), "<color=#ffffff><size="+fontSize.ToString()+"><b>Sell</b></size></color>", guiLabelStyle);
		GUI.Label(new Rect(offset_x0 + offset_x1 + label_width + offset_x2 + button_width+2*offset_x3+item_width , offset_y0, button_width, button_height), "<color=#ffffff><size="+fontSize.ToString()+"><b>Buy</b></size></color>", guiLabelStyle);
		// Only the first six items are drawn because the window height has room for six rows.
		for(int i = 0; i<itemInShop.Count && i<6; i++)//print all items
		{
			for(int j = 0; j<database.items.Count; j++)//search in database
			{
				// Rows are drawn only for items whose ID exists in the database; items without a
				// match leave their row empty.
				if(database.items[j].itemID == itemInShop[i].itemID)//if found the same ID?
				{
					// Owned count is read every frame so it reflects sells and buys made in the
					// previous frame.
					float count = GameObject.FindGameObjectWithTag("Player").GetComponent<BagInventory>().HowMany(itemInShop[i].itemID);
					if(itemInShop[i].canSell)	
					{
						// Button has empty text; the price label drawn over the same rectangle
						// supplies its caption.
						if(GUI.Button(new Rect(offset_x0 + offset_x1 + label_width + offset_x2, offset_y0 + offset_y1 + offset_y2 * i +(item_height - button_height)/2, button_width, button_height), string.Empty))
						{
							// Selling requires at least one owned unit, so the player can never be
							// paid for an item they lack.
							if(count>=1)
							{
								GameObject.FindGameObjectWithTag("Player").GetComponent<BagInventory>().RemoveItem(itemInShop[i].itemID, 1);
								GameObject.FindGameObjectWithTag("Player").GetComponent<BagInventory>().GiveMoney(itemInShop[i].sellPrice);
							}
						}
						GUI.Label(new Rect(offset_x0 + offset_x1 + label_width + offset_x2, offset_y0 + offset_y1 + offset_y2 * i+(item_height - button_height)/2, button_width, button_height), "<color=#ffffff><size="+fontSize.ToString()+"><b>"+itemInShop[i].sellPrice.ToString()+"</b></size></color>", guiLabelStyle);
					}
					Rect rect_icon = new Rect(offset_x0 + offset_x1 + label_width + offset_x2 + button_width + offset_x3, offset_y0 + offset_y1 + offset_y2 * i, item_width, item_height);
					if(i == selecting_item)
					{
						// Highlight is drawn before the icon so the icon stays on top.
						GUI.DrawTexture(rect_icon,  selected_item_texture);
					}
					GUI.DrawTexture(rect_icon, database.items[j].itemIcon);
					if(rect_icon.Contains(Event.current.mousePosition) && CFInput.GetMouseButtonUp(0))
					{
						selecting_item = i;
						GameObject.Find("GUI_tooltip").GetComponent<GUI_tooltip>().CreateTooltip(database.items[j],1);
					}
					if(itemInShop[i].canBuy)
					{
						if(GUI.Button(new Rect(offset_x0 + offset_x1 + label_width + offset_x2 + button_width + 2*offset_x3+item_width , offset_y0 + offset_y1 + offset_y2 * i+(item_height - button_height)/2, button_width, button_height), string.Empty))
						{
							float money = GameObject.FindGameObjectWithTag("Player").GetComponent<BagInventory>().Money();
							float BagWeight = GameObject.FindGameObjectWithTag("Player").GetComponent<BagInventory>().BagWeight();
							float MaxWeight = GameObject.FindGameObjectWithTag("Player").GetComponent<BagInventory>().MaxWeight();
							// Buying needs both enough money and enough free capacity, MaxWeight
							// minus current BagWeight, for one unit.
							if(money >= itemInShop[i].buyPrice && database.items[j].itemWeight<=(MaxWeight-BagWeight))
							{
								bool isBuy = GameObject.FindGameObjectWithTag("Player").GetComponent<BagInventory>().AddItem(itemInShop[i].itemID,1);
								// Money is taken only after AddItem reports success, so a refused
								// add costs nothing.
								if(isBuy)
								{
									GameObject.FindGameObjectWithTag("Player").GetComponent<BagInventory>().GiveMoney(-itemInShop[i].buyPrice);
								}
							}
						}
						GUI.Label(new Rect(offset_x0 + offset_x1 + label_width + offset_x2 + button_width + 2*offset_x3+item_width , offset_y0 + offset_y1 + offset_y2 * i+(item_height - button_height)/2, button_width, button_height), "<color=#ffffff><size="+fontSize.ToString()+"><b>"+itemInShop[i].buyPrice.ToString()+"</b></size></color>", guiLabelStyle);
					}
					GUI.DrawTexture(new Rect(offset_x0 + offset_x1 + label_width + 2*offset_x2+ 2*button_width + 2*offset_x3+item_width, offset_y0 + offset_y1 + offset_y2 * i+(item_height - label_height)/2, label_width, label_height),  label_texture);	//	TŁO
					GUI.Label(new Rect(offset_x0 + offset_x1 + label_width + 2*offset_x2+ 2*button_width + 2*offset_x3+item_width, offset_y0 + offset_y1 + offset_y2 * i+(item_height - label_height)/2, label_width, label_height), "<color=#ffffff><size="+fontSize.ToString()+"><b>"+count.ToString()+"</b></size></color>", guiLabelStyle);
				}
			}
		}

		float Btn_size 			= 0.12f * Screen.height;//Btn_size
		float Btn_Height 		= 0.12f * Screen.height;//Btn_Height
		float WindowEdge 		= 0.04f * Screen.height;//WindowEdge
		float WindowTOP			 = 0.04f * Screen.height;//WindowTOP
		if(GUI.Button(new Rect(Screen.width - Btn_size-WindowEdge,WindowTOP, Btn_size, Btn_Height), "x"))//ten ostatni to tekst wewnątz blaszek - nazwa guzika
		{
			// Clears input so the tap on the close button does not carry over to the re-enabled
			// touch controls.
			CFInput.ResetInputAxes ();
			selecting_item=-1;
			GameObject.Find("GUI_tooltip").GetComponent<GUI_tooltip>().enabled = false;
			GameObject.FindGameObjectWithTag("ControlFreak").GetComponent<TouchController>().enabled = true;
			GameObject.FindGameObjectWithTag("Player").GetComponent<GUI_inventory>().enabled = true;
			GameObject.Find("GUI_console").GetComponent<GUI_console>().enabled = true;
			GameObject.FindGameObjectWithTag("Player").GetComponent<BagInventory>().enabled = true;
			// Disabling this script stops OnGUI, hiding the shop until DrawShop is called again.
			enabled = false;
		}
	}
}
