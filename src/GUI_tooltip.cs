/*
 * Draws an item tooltip panel with its text, a bag picture that fills with the player's carried
 * weight, a weight readout and the player's money, all placed relative to one rectangle. Create
 * stores that rectangle and enables the component, CreateTooltip then builds the rich-text string
 * that OnGUI shows in the panel, and OnGUI reads weight, limit and money from the Player-tagged
 * object's BagInventory on every GUI pass. Sizes scale from a 330-pixel reference screen height.
 */
using UnityEngine;

public class GUI_tooltip : MonoBehaviour {

	private float bag_weight;
	private float bag_maxweight;
	private bool showTooltip = true;
	private string tooltip;
	private int tooltip_x;
	private int tooltip_y;
	private int tooltip_width;
	private int tooltip_height;
	private int bag_offset_y;
	private int bag_width;
	private int bag_height;

	// textures
	private Texture2D tooltip_image;
	private Texture2D empty_bag;
	private Texture2D full_bag;

	void Start(){
		tooltip_image = Resources.Load<Texture2D> ("tooltip_image");

		empty_bag = Resources.Load<Texture2D> ("empty_bag");
		full_bag = Resources.Load<Texture2D> ("full_bag");

		bag_offset_y = (int)(0.12f * Screen.height);
		bag_height = (int)(0.23f * Screen.height);
		// Keeps the empty bag texture's aspect ratio, multiplying before the integer division; a
		// 1000-pixel screen gives height 230, and a 100x200 texture gives width 115. Start must
		// run before OnGUI, which uses these sizes.
		bag_width = bag_height * empty_bag.width/empty_bag.height;
	}

	void OnGUI(){
		GUIStyle TooltipStyle = new GUIStyle ();

		//Tooltip field
		if (showTooltip) {
			// Integer math scales 10 pixels at a 330-pixel screen height, so a 660-pixel screen
			// gives 20 pixels of padding.
			TooltipStyle.padding.left = 10*Screen.height / 330; // kat 330px to 10px sirokosci
			TooltipStyle.padding.top = 10*Screen.height / 330;
			TooltipStyle.padding.right = 10*Screen.height / 330;
			TooltipStyle.padding.bottom = 10*Screen.height / 330;
			TooltipStyle.alignment = TextAnchor.UpperLeft;
			TooltipStyle.wordWrap = true;
			// background
			GUI.DrawTexture (new Rect (tooltip_x, tooltip_y, tooltip_width, tooltip_height), tooltip_image);
			// text field
			GUI.Box (new Rect (tooltip_x, tooltip_y, tooltip_width, tooltip_height), tooltip, TooltipStyle);
		}

		// get player bag weight and a limit
		bag_weight = GameObject.FindGameObjectWithTag("Player").GetComponent<BagInventory>().BagWeight();
		bag_maxweight = GameObject.FindGameObjectWithTag("Player").GetComponent<BagInventory>().MaxWeight();

		float FontSize;

		// Fraction of the limit in use, which sets how much of the full bag shows.
		float  bag_perc = bag_weight/bag_maxweight;

		// draw empty back
		GUI.DrawTexture(new Rect(tooltip_x+(tooltip_width/2)-(bag_width/2), tooltip_y + tooltip_height - bag_height- bag_offset_y, bag_width, bag_height), empty_bag);

		// draw full nag
		GUI.BeginGroup (new Rect(tooltip_x+(tooltip_width/2)-(bag_width/2), 
		                         tooltip_y + tooltip_height - bag_height- bag_offset_y + (1-bag_perc) * bag_height,
		                         bag_width, 
		                         bag_height));

		// The group starts (1-bag_perc)*bag_height lower and the texture is shifted up by the same
		// amount, so it lines up with the empty bag and the group clips all but its bottom part;
		// at 0.25 and height 100, only the lowest 25 pixels show.
		GUI.DrawTexture (new Rect (0, 
		                           -(1-bag_perc) * bag_height, 
		                           bag_width, 
		                           bag_height),
		                full_bag);
		GUI.EndGroup ();


		TooltipStyle.alignment = TextAnchor.MiddleCenter;
		// Whole pixels, as the rich-text size tag takes no fraction.
		FontSize = 14 * Screen.height/ 330;  // 330 is base height size

		// Spans the tooltip width and the bag's height, so the middle-centre alignment puts the
		// text over the bag.
		GUI.Label (new Rect(tooltip_x, tooltip_y + tooltip_height - bag_height  - bag_offset_y, 
		                    tooltip_width, 
		                    bag_height), 
		           "<color=#ffffff><size="+FontSize+"><b>" + bag_weight +" / "+ bag_maxweight+ "</b></size></color>",
		           TooltipStyle);

		// DISPLAY MONEY
		float money = GameObject.FindGameObjectWithTag("Player").GetComponent<BagInventory>().Money();
		TooltipStyle.alignment = TextAnchor.LowerLeft;
		FontSize = 16 * Screen.height / 330;
		GUI.Label (new Rect (tooltip_x, tooltip_y, tooltip_width, tooltip_height), 
		           "<color=#ffffff><size="+FontSize+"><b>Money: " + money + "</b></size></color>", 
		           TooltipStyle);
	}

	public string CreateTooltip(Item item, float amount){
		// Same 330-pixel scaling as OnGUI, truncated to whole pixels for the size tags.
		int header_fontsize = 16 * Screen.height / 330; // wielkosc nazwy w tytule
		int size_fontsize = 14 * Screen.height / 330; // wielkosc piky damage
		int end_fontsize = 3 * Screen.height / 330; // na samym koncu

		// A newline in a tiny font, used as a small vertical gap.
		string space = "<size="+end_fontsize+">\n</size>";
		
		// Overwrites the field OnGUI draws, so the returned string is also what the panel shows.
		tooltip = "";
		
		tooltip += space; 
		tooltip += space;
		tooltip += space;

		// Ustawia nazwe urzadzenia i jego pseudonim
		tooltip += "<color=#ffffff><size="+header_fontsize+"><b>"+ item.itemName + "</b></size></color>\n";
		tooltip += space;
		
		// Opis przedmiotu
		tooltip += "<color=#ffffff><size="+size_fontsize+">"+ item.itemDesc +"</size></color>\n";
		tooltip += space; 
		tooltip += space;

		// Wpisuje np. damage
		if (item.itemType == Item.Type.Weapon){
			tooltip += "<color=#ffffff><size="+size_fontsize+">damage: <b>"+ item.itemPower +"</b></size></color>\n"; 
		} 
		else if (item.itemType == Item.Type.Consumable){
			tooltip += "<color=#ffffff><size="+size_fontsize+">energy: <b>"+ item.itemPower +"</b></size></color>\n"; 
		}
		tooltip += space;

		//Waga przedmiotu
		if (amount == 1){ // jezeli tylko 1, to nie wypisuj
			tooltip += "<color=#ffffff><size="+size_fontsize+">weight: <b>"+ item.itemWeight +"</b></size></color>\n"; 
		}
		else { // jezeli dla kilku uzyj mnoznika
				// For several items, shows the total weight, for example 3 x 2 = 6.
				tooltip += "<color=#ffffff><size="+size_fontsize+">Weight: \n  " +amount+ " x <b>"+ 
					item.itemWeight +"</b> = <b>"+ amount*item.itemWeight +"</b></size></color>\n"; 
			}

		return tooltip;
	}

	public void DrawBag(){
	}

	/// <summary>
	/// Coordinates are truncated to whole pixels, and the text is cleared, so CreateTooltip must
	/// run after this to fill the panel.
	/// </summary>
	public  void Create(Rect rect){
		tooltip = "";
		enabled = true;
		tooltip_x = (int)rect.x;
		tooltip_y = (int)rect.y;
		tooltip_width = (int)rect.width;
		tooltip_height = (int)rect.height;
	}
}
