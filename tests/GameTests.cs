/*
 * Drives the game as a player would, through Game.Do lines and the recorded screen, and checks the
 * bag, the scene, the music and what PlayerPrefs keeps. Every test class derives from SceneTest,
 * whose constructor wipes the prefs file, builds the map and runs one look frame; its helpers find
 * a screen line by its text and tap that line's centre. The engine's lists, clock and screen size
 * are static, so tests run one at a time, and a test that changes Screen.height puts it back.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh map, as example/ builds it, with empty PlayerPrefs.</summary>
public abstract class SceneTest
{
	/// <summary>
	/// Removing the prefs file keeps pickups saved by an earlier test out of this one. The look
	/// frame runs each script's Start and fills the screen.
	/// </summary>
	protected SceneTest()
	{
		File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		Game.Map();
		Game.Do("look");
	}

	protected static T Get<T>(string name) where T : class
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static BagInventory Bag { get { return Get<BagInventory>("Player"); } }

	/// <summary>Index of the first line of the screen whose text is the given one, or -1.</summary>
	protected static int Find(string text)
	{
		// A screen line is kind, x, y, width, height, then text, so splitting into at most six
		// parts keeps a spaced text such as P L A Y whole. Lines without text have five parts and
		// never match.
		return Engine.screen.FindIndex(line => line.Split(' ', 6).Length == 6 && line.Split(' ', 6)[5] == text);
	}

	/// <summary>Taps the middle of what shows the given text.</summary>
	protected static void Tap(string text)
	{
		// The centre is x + width/2, y + height/2, so the logo line Texture 100 -35 800 400 would
		// be tapped at 500, 165. The text must be on the last frame's screen.
		string[] p = Engine.screen[Find(text)].Split(' ');
		Game.Do("click " + (float.Parse(p[1]) + float.Parse(p[3]) / 2) + " " + (float.Parse(p[2]) + float.Parse(p[4]) / 2));
	}
}

public class MenuTests : SceneTest
{
	[Fact]
	public void ExitQuitsAndPlayLoadsTheMap()
	{
		// Lays the menu out at a second screen height. The height is put back at once because
		// Screen is static and later tests expect 660.
		Screen.height = 700;
		Game.Menu();
		Screen.height = 660;
		Assert.True(Find("P L A Y") >= 0);
		Game.Menu();
		Assert.Contains("Texture 100 -35 800 400 logo", Engine.screen);
		Tap("E X I T");
		Assert.True(Application.quitRequested);
		Application.quitRequested = false;
		Tap("P L A Y");
		Assert.NotNull(GameObject.Find("Player"));
	}
}

public class ShopTests : SceneTest
{
	public ShopTests()
	{
		Game.Do("enter Trader");
	}

	[Fact]
	public void WalkingIntoTheTraderShowsItsRowsAndTheBag()
	{
		Assert.True(new[] { "Sell", "Buy", "sword", "apple", "mana", "axe", "5 / 10", "Money: 30" }.All(text => Find(text) >= 0));
		Assert.False(Get<TouchController>("Control Freak - FPP").enabled || Get<GUI_inventory>("Player").enabled || Get<GUI_console>("GUI_console").enabled || Bag.enabled);
		Screen.height = 700;
		Game.Do("look");
		Screen.height = 660;
		Assert.True(new[] { "Sell", "5 / 10", "Money: 30" }.All(text => Find(text) >= 0));
	}

	[Fact]
	public void SellingOneOwnedPays()
	{
		// Taps the sword's sell price: the one sword held goes, and the money rises from 30 to 42.
		Tap("12");
		Assert.Equal(0f, Bag.HowMany(3));
		Assert.Equal(42, Bag.Money());
	}

	[Fact]
	public void SellingNoneOwnedDoesNothing()
	{
		Tap("3");
		Assert.Equal(30, Bag.Money());
	}

	[Fact]
	public void BuyingAnItemThatFitsCostsItsPrice()
	{
		Tap("6");
		Assert.Equal(1f, Bag.HowMany(7));
		Assert.Equal(24, Bag.Money());
	}

	[Fact]
	public void BuyingNeedsMoneyAndRoom()
	{
		// The sword at 40 costs more than the 30 held. The axe at 25 is affordable, but its weight
		// of 6 would take the bag to 11 of 10.
		Tap("40");
		Tap("25");
		Assert.Equal(30, Bag.Money());
		Assert.Equal(1f, Bag.HowMany(3));
		Assert.Equal(0f, Bag.HowMany(1));
	}

	[Fact]
	public void SelectingAnIconHighlightsItAndFillsTheTooltip()
	{
		// The highlight is expected as the screen line just before the icon's own.
		Tap("apple");
		Game.Do("look");
		Assert.EndsWith("slot_selected_image", Engine.screen[Find("apple") - 1]);
		Assert.Contains(Engine.screen, line => line.StartsWith("Box") && line.Contains("Apple Fresh from the island. energy: 5 weight: 0.25"));
	}

	[Fact]
	public void CloseHidesTheShopAndSwitchesTheScriptsBackOn()
	{
		Tap("x");
		Game.Do("look");
		Assert.True(Find("Sell") < 0 && Find("Money: 30") < 0);
		Assert.True(Get<TouchController>("Control Freak - FPP").enabled && Get<GUI_inventory>("Player").enabled && Get<GUI_console>("GUI_console").enabled && Bag.enabled);
	}

	[Fact]
	public void TheTooltipTellsPowerAndWeightOrTheStack()
	{
		GUI_tooltip tooltip = Get<GUI_tooltip>("GUI_tooltip");
		string sword = tooltip.CreateTooltip(Get<ItemDatabase>("Item_database").items[1], 1);
		Assert.Contains("A sharp iron blade.", sword);
		Assert.Contains("damage: <b>25</b>", sword);
		Assert.Contains("weight: <b>4</b>", sword);
		string mana = tooltip.CreateTooltip(Get<ItemDatabase>("Item_database").items[0], 3);
		Assert.Contains("energy: <b>10</b>", mana);
		Assert.Contains("3 x <b>0.5</b> = <b>1.5</b>", mana);
	}

	[Fact]
	public void TheBagRefusesUnknownItemsOverweightAndUsingTooMany()
	{
		// 99 is not in the database, the axe would make 5 + 6 = 11 of 10, and only 2 mana are
		// held, so every call fails and nothing changes.
		Assert.False(Bag.AddItem(99, 1));
		Assert.False(Bag.AddItem(1, 1));
		Assert.False(Bag.UseItem(11, 3));
		Assert.Equal(2f, Bag.HowMany(11));
		Assert.Equal(5f, Bag.BagWeight());
	}
}

public class MusicTests : SceneTest
{
	static AudioSource Audio { get { return Get<AudioSource>("Sound"); } }

	[Fact]
	public void WolvesNearPlayTheWarningTrackUntilTheLastLeaves()
	{
		Game.Do("enter WolfWatch Wolf1");
		Game.Do("enter WolfWatch Wolf2");
		Assert.Equal("warning", Audio.clip.name);
		Assert.Equal(1f, Audio.volume);
		Game.Do("exit WolfWatch Wolf1");
		Game.Do("wait 3");
		Assert.Equal("warning", Audio.clip.name);
		Game.Do("exit WolfWatch Wolf2");
		Game.Do("wait 2.1");
		Assert.Equal("forest", Audio.clip.name);
		Assert.Equal(1f, Audio.volume);
	}

	[Fact]
	public void TheWarningTrackComesEveryMusicInterval()
	{
		Assert.Equal("forest", Audio.clip.name);
		// 120 matches the musicIntervals set on the map, and the warning clip set there is 20
		// seconds long.
		Game.Do("wait 120");
		Assert.Equal("warning", Audio.clip.name);
		Game.Do("wait 22");
		Assert.Equal("forest", Audio.clip.name);
		Game.Do("wait 100");
		Assert.Equal("warning", Audio.clip.name);
	}

	[Fact]
	public void BattleMusicPlaysAndFadesBack()
	{
		Get<SoundManager>("Sound").PlayBattleMusic();
		Assert.Equal("battle", Audio.clip.name);
		Get<SoundManager>("Sound").StopBattleMusic();
		Game.Do("wait 2.1");
		Assert.Equal("forest", Audio.clip.name);
		Assert.Equal(1f, Audio.volume);
	}
}

public class PickupTests : SceneTest
{
	/// <summary>
	/// Rebuilds the map but keeps the prefs file, so the new scene reads what the earlier run
	/// saved.
	/// </summary>
	static void LaterRun()
	{
		Game.Map();
		Game.Do("look");
	}

	[Fact]
	public void ATakenPickupStaysTakenInALaterRun()
	{
		Assert.Equal(7, Get<TakeMe>("Apple").take_item(false));
		Assert.Equal(7, Get<TakeMe>("Apple").take_item(true));
		Assert.Null(GameObject.Find("Apple"));
		LaterRun();
		Assert.Null(GameObject.Find("Apple"));
	}

	[Fact]
	public void AGroupPickupGivesItsSlotsFrontToBack()
	{
		TakeUs crate = Get<TakeUs>("Crate");
		// The crate hands out 11, then 7, and is removed only with its last slot; a pickup with no
		// slots gives -2.
		Assert.Equal(11, crate.take_item(true));
		Assert.NotNull(GameObject.Find("Crate"));
		Assert.Equal(7, crate.take_item(true));
		Assert.Null(GameObject.Find("Crate"));
		Assert.Equal(-2, new GameObject("Empty").AddComponent<TakeUs>().take_item(true));
	}

	[Fact]
	public void TheTrunkGivesEachSlotOnceAcrossRuns()
	{
		// Slot 7 is taken in one run and slot 1 in the next, then -2 comes back. A second trunk
		// with saveAndLoad_ID 1 keeps its own record, and the first trunk stays empty after
		// another run.
		Assert.Equal(7, Get<Trunk>("Trunk").take_item(true));
		LaterRun();
		Assert.Equal(1, Get<Trunk>("Trunk").take_item(true));
		Assert.Equal(-2, Get<Trunk>("Trunk").take_item(true));
		Trunk other = new GameObject("Chest").AddComponent<Trunk>();
		other.saveAndLoad_ID = 1;
		other.includedItems.Add(11);
		Assert.Equal(11, other.take_item(true));
		LaterRun();
		Assert.Equal(-2, Get<Trunk>("Trunk").take_item(true));
	}

	[Fact]
	public void AFoundMarkerStaysRemovedInLaterRuns()
	{
		GameObject chest = new GameObject("Chest");
		chest.AddComponent<Trunk>().saveAndLoad_ID = 1;
		new GameObject("ChestMarker") { transform = { parent = chest.transform } }.AddComponent<YouFoundMe>();
		// The look frame runs the new objects' Start before the marker is entered. Finding the
		// chest's marker must leave the trunk's marker in place.
		Game.Do("look");
		Game.Do("enter ChestMarker");
		LaterRun();
		Assert.NotNull(GameObject.Find("TrunkMarker"));
		Game.Do("enter TrunkMarker");
		Assert.Null(GameObject.Find("TrunkMarker"));
		LaterRun();
		Assert.Null(GameObject.Find("TrunkMarker"));
	}
}

public class TeleportTests : SceneTest
{
	[Fact]
	public void TheTeleportUsesManaOnlyOnThePad()
	{
		TouchZone zone = Get<TouchController>("Control Freak - FPP").touchZones[4];
		ParticleSystem particles = Get<ParticleSystem>("Teleport");
		Game.Do("press Teleport");
		Assert.Equal(2f, Bag.HowMany(11));
		Game.Do("enter Teleport");
		Assert.True(Find("You need 1 x mana to teleport") >= 0 && zone.enabled && particles.enableEmission);
		// One frame has the button down and two more follow; after them the player stands at the
		// exit's x of 50 with one mana spent.
		Game.Do("press Teleport 3");
		Assert.Equal(50f, GameObject.Find("Player").transform.position.x);
		Assert.Equal(1f, Bag.HowMany(11));
		// The first press spends the last mana, and the second finds none and shows the message.
		Game.Do("press Teleport");
		Game.Do("press Teleport");
		Assert.True(Find("You have too little mana. You need 1x Mana.") >= 0);
		Assert.Equal(0f, Bag.HowMany(11));
		Game.Do("exit Teleport");
		Assert.False(zone.enabled || particles.enableEmission);
	}
}
