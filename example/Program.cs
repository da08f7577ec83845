// The start: plays the engine's part and no more. It builds the scenes as the editor would have
// (objects, names, tags, components, inspector values), runs frames and turns each line typed on
// standard input into the player's input.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Game
{
	const string Usage = "commands: click X Y | press BUTTON [FRAMES] | enter TRIGGER [WHO] | exit TRIGGER [WHO] | wait SECONDS | look | send OBJECT METHOD [true|false]\n";

	/// <summary>
	/// Shows the menu, then runs each typed line until Quit has been asked for or standard input
	/// ends. The quit flag is checked before reading, so a line typed after a quit is never run.
	/// </summary>
	public static void Main()
	{
		Menu();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
			Console.Write(Do(line));
	}

	/// <summary>
	/// Engine.Clear empties the scene and its coroutines but leaves Time.time running on. The
	/// single frame after building runs Start and OnGUI, so the screen already holds the menu's
	/// draws.
	/// </summary>
	public static void Menu()
	{
		Engine.Clear();
		new GameObject("Menu").AddComponent<GUI_menu>();
		Frame();
	}

	/// <summary>The map scene that GUI_menu's levelToLoad names.</summary>
	public static void Map()
	{
		Engine.Clear();
		GameObject player = new GameObject("Player") { tag = "Player" };
		BagInventory bag = player.AddComponent<BagInventory>();
		// The two lists pair up by position: one of ID 3 and two of ID 11, which weigh 1 × 4 + 2 ×
		// 0.5 = 5 of the 10 allowed.
		bag.money = 30;
		bag.maxWeight = 10;
		bag.itemIDs.AddRange(new[] { 3, 11 });
		bag.itemAmounts.AddRange(new[] { 1f, 2f });
		player.AddComponent<GUI_inventory>();
		player.AddComponent<Collider>();

		// BagInventory looks the database up by this tag each time it weighs an item, so the
		// object must exist before any bag weight is asked for.
		ItemDatabase database = new GameObject("Item_database") { tag = "Item_database" }.AddComponent<ItemDatabase>();
		database.items.Add(NewItem(11, "Mana", "A blue crystal that powers the teleport.", 10, 0.5f, Item.Type.Consumable));
		database.items.Add(NewItem(3, "Sword", "A sharp iron blade.", 25, 4, Item.Type.Weapon));
		database.items.Add(NewItem(7, "Apple", "Fresh from the island.", 5, 0.25f, Item.Type.Consumable));
		database.items.Add(NewItem(1, "Axe", "Cuts trees and wolves.", 15, 6, Item.Type.Weapon));

		GUI_shop shop = new GameObject("GUI_shop").AddComponent<GUI_shop>();
		// The frame loop skips disabled scripts, so the shop neither starts nor draws until it is
		// switched on.
		shop.enabled = false;
		new GameObject("GUI_tooltip").AddComponent<GUI_tooltip>().enabled = false;
		GameObject console = new GameObject("GUI_console");
		console.AddComponent<GUI_console>();
		TouchController touch = new GameObject("Control Freak - FPP") { tag = "ControlFreak" }.AddComponent<TouchController>();
		// Five zones with the last one hidden, which look lists as 0 1 2 3.
		touch.touchZones = Enumerable.Range(0, 5).Select(i => new TouchZone { enabled = i != 4 }).ToArray();

		Trading trader = new GameObject("Trader").AddComponent<Trading>();
		trader.gui_shop = shop.gameObject;
		trader.itemInShop.Add(new ItemShop { itemID = 3, canSell = true, canBuy = true, sellPrice = 12, buyPrice = 40 });
		trader.itemInShop.Add(new ItemShop { itemID = 7, canSell = true, canBuy = true, sellPrice = 3, buyPrice = 6 });
		trader.itemInShop.Add(new ItemShop { itemID = 11, canBuy = true, buyPrice = 5 });
		trader.itemInShop.Add(new ItemShop { itemID = 1, canSell = true, canBuy = true, sellPrice = 8, buyPrice = 25 });

		GameObject pad = new GameObject("Teleport");
		Teleport teleport = pad.AddComponent<Teleport>();
		teleport.gui_console = console;
		teleport.player = player;
		teleport.newPosition = new GameObject("TeleportExit");
		teleport.newPosition.transform.position = new Vector3(50, 0, 20);
		teleport.particleSys.Add(pad.AddComponent<ParticleSystem>());

		GameObject sound = new GameObject("Sound");
		sound.AddComponent<AudioSource>();
		SoundManager music = sound.AddComponent<SoundManager>();
		music.backgroundSound = new AudioClip { name = "forest", length = 60 };
		music.warningMusic = new AudioClip { name = "warning", length = 20 };
		music.battleMusic = new AudioClip { name = "battle", length = 40 };
		music.musicIntervals = 120;
		new GameObject("WolfWatch").AddComponent<ISeeYou>().soundObject = sound;
		new GameObject("Wolf1") { tag = "Wolf" }.AddComponent<Collider>();
		new GameObject("Wolf2") { tag = "Wolf" }.AddComponent<Collider>();

		GameObject trunk = new GameObject("Trunk");
		Trunk chest = trunk.AddComponent<Trunk>();
		chest.saveAndLoad_ID = 0;
		chest.includedItems.AddRange(new[] { 7, 1 });
		GameObject marker = new GameObject("TrunkMarker");
		marker.transform.parent = trunk.transform;
		marker.AddComponent<YouFoundMe>();
		TakeMe apple = new GameObject("Apple").AddComponent<TakeMe>();
		apple.itemID = 7;
		apple.saveAndLoad_Name = "Apple";
		apple.saveAndLoad_ID = 0;
		new GameObject("Crate").AddComponent<TakeUs>().includedItems.AddRange(new[] { 11, 7 });
	}

	/// <summary>
	/// The icon's name is the item name in lower case, which is what GUI.DrawTexture prints, so a
	/// drawn icon shows on the screen as, say, sword.
	/// </summary>
	static Item NewItem(int id, string name, string desc, int power, float weight, Item.Type type)
	{
		return new Item { itemID = id, itemName = name, itemDesc = desc, itemPower = power, itemWeight = weight, itemType = type, itemIcon = new Texture2D(64, 64) { name = name.ToLower() } };
	}

	/// <summary>Runs one typed line as the player's input; returns what it prints.</summary>
	public static string Do(string line)
	{
		// Empty entries are dropped, so a blank line yields no words and w[0] throws, which ends
		// in Usage.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w[0])
			{
				case "click":
					// The position and the tap hold for one frame only. Frame clears the tap
					// afterwards, and GUI.Button answers true only when the tap is set and the
					// position lies in its rect.
					Event.current.mousePosition = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
					Engine.tapped = CFInput.mouseUp = true;
					Frame();
					return "";
				case "press":
					// Frame clears the button after the first frame, so only that frame sees it
					// down and the rest just let time and coroutines run. press Teleport 3 gives
					// one frame with the button and two without, and a count of 0 or less still
					// runs one frame.
					int frames = w.Length > 2 ? int.Parse(w[2]) : 1;
					CFInput.button = w[1];
					do
						Frame();
					while (--frames > 0);
					return "";
				case "enter":
				case "exit":
					// An unknown name makes Find return null and the call throw a
					// NullReferenceException, which ends in Usage. The message is sent before the
					// frame, so that frame already shows its effect.
					Collider who = GameObject.Find(w.Length > 2 ? w[2] : "Player").GetComponent<Collider>();
					Engine.Send(GameObject.Find(w[1]), w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", who);
					Frame();
					return "";
				case "wait":
					// Each frame takes Time.deltaTime, 1/32 second, and the loop stops once the
					// seconds are used up: wait 3 runs 96 frames, wait 2.1 runs 68, and wait 0
					// still runs one.
					float seconds = float.Parse(w[1]);
					do
						Frame();
					while ((seconds -= Time.deltaTime) > 0);
					return "";
				case "look":
					Frame();
					return Look();
				case "send":
					// Extra words must be true or false, or FormatException gives Usage. The
					// result is the last non-null one the object's scripts returned, and a null
					// prints as an empty line.
					object result = Engine.Send(GameObject.Find(w[1]), w[2], w.Skip(3).Select(a => (object)bool.Parse(a)).ToArray());
					Frame();
					return result + "\n";
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is NullReferenceException)
		{
		}
		// Reached both for an unknown command and for a missing, malformed or unknown word caught
		// above; other exceptions pass on.
		return Usage;
	}

	/// <summary>One frame with the input set for it; a level asked for is built after it and runs its first frame.</summary>
	static void Frame()
	{
		Engine.Frame();
		// Cleared after each frame so one click or press is seen by a single frame only.
		Engine.tapped = CFInput.mouseUp = false;
		CFInput.button = null;
		// LoadLevel only records the name. Whatever name was asked for, the map is built, and its
		// first frame runs now so its Start calls and screen are ready.
		if (Application.levelRequested != null)
		{
			Application.levelRequested = null;
			Map();
			Engine.Frame();
		}
	}

	static string Look()
	{
		StringBuilder s = new StringBuilder("screen:\n");
		foreach (string line in Engine.screen)
			s.Append("  " + line + "\n");
		s.Append("objects:\n");
		foreach (GameObject go in Engine.objects)
		{
			Vector3 p = go.transform.position;
			s.Append("  " + go.name + " (" + p.x + ", " + p.y + ", " + p.z + ")\n");
			AudioSource audio = go.GetComponent<AudioSource>();
			if (audio != null)
				s.Append("    sound " + audio.clip.name + ", volume " + audio.volume + "\n");
			TouchController touch = go.GetComponent<TouchController>();
			if (touch != null)
				s.Append("    touch zones shown: " + string.Join(" ", Enumerable.Range(0, touch.touchZones.Length).Where(i => touch.touchZones[i].enabled)) + "\n");
			ParticleSystem particles = go.GetComponent<ParticleSystem>();
			if (particles != null && particles.enableEmission)
				s.Append("    particles emit\n");
		}
		return s.ToString();
	}
}
