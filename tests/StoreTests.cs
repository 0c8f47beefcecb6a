/*
 * Drives the store, mission select and mission map scenes, and checks what they show, the player
 * prefs they write and the scenes they load. The store and select tests start their scene with
 * optional key and value pairs, then call controller methods by name. The map tests touch screen
 * points instead. C# statics outlive a test, so MissionMapTests resets the SelectionLevel statics
 * before each one.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : Play
{
	const string Store = "click StoreController ";


	[Fact]
	public void StoreOpensOnWeaponsAndBuysEquipsAndRefusesShortCash()
	{
		Start("Store");
		Do("wait 0.1");
		Assert.Equal("Gun 1", Text("Name"));
		Assert.Equal("0", Text("Price"));
		Assert.True(On("EquippedTag") && !On("LeftArrow") && On("RightArrow"));
		// Pref keys are zero-based while the shown names start at 1, so Gun 1 is Gun0Bought and
		// starts bought and equipped.
		Assert.Equal("True", PlayerPrefs.GetString("Gun0Bought"));
		Assert.Equal(0, PlayerPrefs.GetInt("GunEquipped"));

		// A second arrow press during the plane's clip is ignored.
		Do(Store + "NextGun", Store + "NextGun", "wait 0.6");
		Assert.Equal("Gun 2", Text("Name"));
		Assert.Equal("20000", Text("Price"));
		Do(Store + "buyButtonPressed", "wait 0.1");
		// Cash starts at 100000, so Gun 2 at 20000 leaves 80000; buying it also equips it and
		// unequips gun 0.
		Assert.Equal(80000, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal("True", PlayerPrefs.GetString("Gun1Bought"));
		Assert.Equal(1, PlayerPrefs.GetInt("GunEquipped"));
		Assert.Equal("True", PlayerPrefs.GetString("Gun1Equipped"));
		Assert.Equal("False", PlayerPrefs.GetString("Gun0Equipped"));
		Assert.True(On("EquippedTag") && !On("BuyBtn"));

		Do(Store + "NextGun", "wait 0.6", Store + "buyButtonPressed", Store + "NextGun", "wait 0.6", Store + "buyButtonPressed");
		Assert.Equal(40000, PlayerPrefs.GetInt("TotalCash"));
		// Gun 3 leaves 40000, which is not enough for Gun 4 (key Gun3), so that buy is refused and
		// the dialogue opens.
		Assert.NotEqual("True", PlayerPrefs.GetString("Gun3Bought"));
		Assert.True(On("BuyDialogue"));
		Do("tap CancelBtn");
		Assert.False(On("BuyDialogue"));
		Do(Store + "buyButtonPressed", "tap GetCoinsBtn");
		Assert.True(On("coinsTab") && !On("BuyDialogue"));
		Assert.Equal("1 $", Text("Price"));

		Do("key Escape", "wait 0.1");
		Assert.True(Logged("[load] MainMenu 1"));
	}

	[Fact]
	public void ConsumablesAddTheirPackAndArmourEquipsItself()
	{
		Start("Store");
		Do("wait 0.1", Store + "HealthKitClicked", Store + "buyButtonPressed");
		Assert.Equal(15, PlayerPrefs.GetInt("TotalHealthKits"));
		Assert.Equal("15", Text("AccountHealthKits"));
		Do(Store + "BulletsClicked", Store + "NextGun", "wait 0.6", Store + "buyButtonPressed");
		Assert.Equal(75, PlayerPrefs.GetInt("TotalBullets"));
		// A health kit buy adds a pack of 15 and the bullets buy a pack of 75, and together they
		// cost 1900.
		Assert.Equal(100000 - 1000 - 900, PlayerPrefs.GetInt("TotalCash"));
		// Shown again, a consumable is for sale again.
		Do(Store + "BulletsClicked");
		Assert.True(On("BuyBtn"));

		Assert.Equal(10, PlayerPrefs.GetInt("ArmourEquipped"));
		Do(Store + "ArmourClicked", Store + "NextGun", "wait 0.6", Store + "buyButtonPressed");
		Assert.Equal("True", PlayerPrefs.GetString("Armour1Bought"));
		// A fresh store equips armour 10; buying the second armour item equips index 1.
		Assert.Equal(1, PlayerPrefs.GetInt("ArmourEquipped"));
		Assert.Equal("True", PlayerPrefs.GetString("Armour1Equipped"));
		Do(Store + "LevelSelectionLoad", "wait 0.1");
		Assert.Equal("LevelSelectionMapNew", Application.loadedLevelName);
		Start("Store");
		Do("wait 0.1", Store + "BackToMainMenu", "wait 0.1");
		Assert.Equal("MainMenu 1", Application.loadedLevelName);
	}
}

public class MissionSelectTests : Play
{
	const string Select = "click LevelSelectionController ";

	[Fact]
	public void FirstRunShowsOnlyTheFirstMissionAndLoadsItOnce()
	{
		Start("LevelSelection_TLC");
		Do("wait 0.1");
		for (int i = 1; i <= 5; i++) Assert.Equal("false", PlayerPrefs.GetString("level" + i + "Clear"));
		Assert.True(On("LevelGlow1") && On("LevelBtn1") && !On("LevelGlow2") && !On("LevelBtn2"));
		Assert.False(Obj("LevelUnlocker1").GetComponent<Animator>().enabled);
		Do(Select + "Level1Load");
		Assert.True(On("LoadingText") && !On("BackBtn"));
		Do(Select + "Level1Load", "key Escape");
		// While loading, a second load call and Escape are ignored: only one async load, and no
		// return to the menu.
		Assert.Equal(1, Count("[load] Level_TLC_1 (async)"));
		Assert.False(Logged("[load] MainMenu 1"));
	}

	[Fact]
	public void ClearedMissionsUnlockTheirAnimatorsAndOnlyTheNextGlows()
	{
		const int cleared = 3;
		string[] prefs = new string[10];
		// Fills the key and value pairs level1Clear, true, level2Clear, true and so on, so cleared
		// = 3 marks levels 1 to 3 true and 4 and 5 false.
		for (int i = 0; i < 5; i++) { prefs[2 * i] = "level" + (i + 1) + "Clear"; prefs[2 * i + 1] = i < cleared ? "true" : "false"; }
		Start("LevelSelection_TLC", prefs);
		Do("wait 0.1");
		for (int i = 1; i <= 5; i++)
		{
			// Only level 4, the one after the last cleared level, glows and has its button.
			Assert.Equal(i == cleared + 1, On("LevelGlow" + i));
			Assert.Equal(i == cleared + 1, On("LevelBtn" + i));
			Assert.Equal(i <= cleared, Obj("LevelUnlocker" + i).GetComponent<Animator>().enabled);
		}
	}

	[Fact]
	public void AllClearedShowsEveryButtonAndEscapeGoesBack()
	{
		Start("LevelSelection_TLC", "level1Clear", "true", "level2Clear", "true", "level3Clear", "true", "level4Clear", "true", "level5Clear", "true");
		Do("wait 0.1");
		for (int i = 1; i <= 5; i++) Assert.True(On("LevelBtn" + i) && Obj("LevelUnlocker" + i).GetComponent<Animator>().enabled);
		Assert.True(On("PostCleared"));
		Do("key Escape", "wait 0.1");
		Assert.Equal("MainMenu 1", Application.loadedLevelName);
	}
}

public class MissionMapTests : Play
{
	public MissionMapTests()
	{
		// xUnit builds a new instance for each test, so this resets the browse index and
		// first-load flag that an earlier test left changed.
		SelectionLevel.imageCount = 1;
		SelectionLevel.isFirstTimeMenuLoaded = true;
	}

	static string Title() { return Text("MissionTitle"); }

	[Fact]
	public void MapShowsPlacesBrowsesMissionsAndLoadsWithProgress()
	{
		Start("LevelSelectionMapNew", "level1Clear", "true", "level2Clear", "true", "level3Clear", "false");
		Assert.True(On("OpenPlace1") && On("OpenPlace2") && !On("ClosedPlace1"));
		// With levels 1 and 2 cleared, places 1 and 2 are open, 3 is current with the blinker on
		// it, and 4 is closed.
		Assert.True(On("CurrentPlace3") && !On("ClosedPlace3") && On("ClosedPlace4"));
		Assert.Equal(Obj("CurrentPlace3").transform.position, Obj("Blinker").transform.position);
		Do("wait 0.1");
		Assert.Equal("Mission 3:", Title());
		Assert.Equal("false", PlayerPrefs.GetString("level3Clear"));

		Do("touch 1770 610", "wait 0.1");
		Assert.Equal("Mission 4:", Title());
		// A touch at x 1770 steps forward a mission and one at x 140 steps back: from 3 to 4, then
		// back twice to 2.
		Do("touch 140 610", "wait 0.1", "touch 140 610", "wait 0.1");
		Assert.Equal("Mission 2 :", Title());

		Do("click MagnifierController MagnifierClicked");
		Assert.True(On("MagnifierScreen") && On("BlurSheet"));
		Assert.Equal("LevelMap", Obj("MagnifierScreen").GetComponent<Image>().sprite.name);
		Assert.Equal(1, Obj("Grid").GetComponent<Image>().fillOrigin);
		Do("click MagnifierController MagnifierCrossClicked");
		Assert.False(On("MagnifierScreen") || On("BlurSheet"));

		Do("touch 1700 180", "touch 70 980", "key Escape");
		// The touch at 70,980 loads the store in the next test, but after these touches no store
		// load is logged and loading shows 50%.
		Assert.False(Logged("[load] Store"));
		Assert.True(On("LoadingFull") && !On("Major"));
		Assert.Equal("50%", Text("LoadingPercent"));
		Do("wait 0.1");
		Assert.Equal(1, Count("[load] Level2 (async)"));
	}

	[Fact]
	public void BrowsingStopsAtTheLastMissionAndBackLoadsTheStore()
	{
		Start("LevelSelectionMapNew");
		for (int i = 0; i < 10; i++) Do("touch 1770 610", "wait 0.1");
		// Ten forward touches stop at mission 9, which leaves imageCount at 9.
		Assert.Equal("Mission 9:", Title());
		Assert.Equal(9, SelectionLevel.imageCount);
		Do("touch 70 980", "wait 0.1");
		Assert.Equal("Store", Application.loadedLevelName);
	}
}
