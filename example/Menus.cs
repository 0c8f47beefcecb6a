// Set-ups of the store, mission select and mission map scenes.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// Names count from 1, so Objs("LevelGlow", 5, canvas) makes LevelGlow1 to LevelGlow5; the
	/// active flag is passed on to UI for every one.
	/// </summary>
	static GameObject[] Objs(string prefix, int count, GameObject parent, bool active = true)
	{
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++) all[i] = UI(prefix + (i + 1), parent, active);
		return all;
	}

	/// <summary>
	/// Unlike Objs and Names, texture names count from 0: Textures("Gun", 5) gives Gun0 to Gun4.
	/// </summary>
	static Texture[] Textures(string prefix, int count)
	{
		Texture[] all = new Texture[count];
		for (int i = 0; i < count; i++) all[i] = new Texture2D { name = prefix + i };
		return all;
	}

	/// <summary>
	/// Names have a space before the number, e.g. Names("Armour detail", 3) gives "Armour detail 1"
	/// to "Armour detail 3".
	/// </summary>
	static string[] Names(string prefix, int count)
	{
		string[] all = new string[count];
		for (int i = 0; i < count; i++) all[i] = prefix + " " + (i + 1);
		return all;
	}

	static GameObject Camera(string name = "Main Camera")
	{
		GameObject cam = Obj(name);
		// The MainCamera tag is what Unity's Camera.main looks for.
		cam.tag = "MainCamera";
		Add<Camera>(cam);
		return cam;
	}

	static GameObject WithAnimator(GameObject g, bool enabled = false)
	{
		// The Animator stays disabled unless asked; returning the object lets the call sit inside
		// a field assignment.
		Add<Animator>(g).enabled = enabled;
		return g;
	}

	static void Store()
	{
		Camera();
		GameObject go = Obj("StoreController");
		Add<AudioSource>(go);
		StoreController s = Add<StoreController>(go);
		s.buttonClick = Clip("ButtonClick", 0.2f);
		s.BGmusic = SoundObj("StoreMusic");
		GameObject canvas = UI("StoreCanvas");

		// These arrays run in parallel, indexed by tab t. For t = 0 the fields filled are
		// weaponsTabGO, weaponsTabGOSelected, gunPlaneGO, gunsTexture, priceOfGunItems and
		// gunsNames; for t = 1 they are armourTabGO, armourPlaneGO, armourTexture,
		// priceOfArmourItems, armourNames and armourDetailText.
		string[] tabs = { "weapons", "armour", "healthKit", "bullet", "coins" };
		string[] planes = { "gun", "armour", "healthKit", "bullets", "coins" };
		string[] items = { "guns", "armour", "healthKit", "bullets", "coins" };
		// Each count equals the length of the matching prices row (5, 3, 2, 2, 3), so textures,
		// names and prices line up item by item.
		int[] counts = { 5, 3, 2, 2, 3 };
		int[][] prices = { new[] { 0, 20000, 40000, 60000, 80000 }, new[] { 15000, 30000, 45000 }, new[] { 1000, 1800 }, new[] { 500, 900 }, new[] { 1, 3, 5 } };
		string[] priceFields = { "Gun", "Armour", "HealthKit", "Bullets", "Coins" };
		for (int t = 0; t < 5; t++)
		{
			// Only tab 0's objects start active, so the store opens on the weapons tab.
			Set(s, tabs[t] + "TabGO", UI(tabs[t] + "Tab", canvas, t == 0));
			Set(s, tabs[t] + "TabGOSelected", UI(tabs[t] + "TabSelected", canvas, t == 0));
			GameObject plane = Obj(planes[t] + "Plane");
			Add<Renderer>(plane);
			Add<Animation>(plane).AddClip(new AnimationClip("StoreGunSelectionAnimation", 1f), "StoreGunSelectionAnimation");
			Set(s, planes[t] + "PlaneGO", plane);
			Set(s, (items[t] == "guns" ? "guns" : items[t]) + "Texture", Textures(priceFields[t], counts[t]));
			Set(s, "priceOf" + priceFields[t] + "Items", prices[t]);
			Set(s, (t == 0 ? "guns" : planes[t]) + "Names", Names(priceFields[t], counts[t]));
			// Guns get no detail list; the other tabs get one entry per item, such as "HealthKit
			// detail 1".
			if (t > 0) Set(s, planes[t] + "DetailText", Names(priceFields[t] + " detail", counts[t]));
		}
		// Two entries each, matching the two health kit and two bullet items and prices above.
		s.giveHealthKits = new[] { 5, 10 };
		s.giveBullets = new[] { 25, 50 };

		s.GunSpecsTotal = Objs("GunSpec", 5, canvas);
		foreach (string row in new[] { "Damage", "Range", "Accuracy", "MaxZoom", "Reload" })
			Set(s, "starsOf" + row, Objs(row + "Star", 5, canvas, false));
		// Guns are numbered from 0 here, Gun0SpecStars to Gun4SpecStars, and every value stays
		// within 1..5, matching the five stars per row; for g = 4 the row is {5, 2, 3, 2, 1}.
		for (int g = 0; g < 5; g++) Set(s, "Gun" + g + "SpecStars", new[] { 1 + g % 5, 2, 3, 1 + (g + 2) % 5, 5 - g });

		s.priceImage = UI("PriceImage", canvas);
		s.buyBtn = UI("BuyBtn", canvas);
		// The three tags start hidden, and WithAnimator leaves each one's Animator disabled.
		s.purchasedTag = WithAnimator(UI("PurchasedTag", canvas, false));
		s.EquippedTag = WithAnimator(UI("EquippedTag", canvas, false));
		s.newPurchasedTag = WithAnimator(UI("NewPurchasedTag", canvas, false));
		s.lockGO = UI("Lock", canvas);
		s.cashTex = UI("CashIcon", canvas);
		s.coinsTex = UI("CoinsIcon", canvas);
		s.leftMoveBtn = UI("LeftArrow", canvas);
		s.rightMoveBtn = UI("RightArrow", canvas);
		s.totalCashText = TextObj("TotalCash", canvas);
		s.priceTag = TextObj("Price", canvas);
		s.nameText = TextObj("Name", canvas);
		s.detailText = TextObj("Detail", canvas);
		s.accountBullets = TextObj("AccountBullets", canvas);
		s.accountHealthKits = TextObj("AccountHealthKits", canvas);

		s.buyDialogue = UI("BuyDialogue", canvas, false);
		// Both buttons are children of the inactive buyDialogue, so they stay hidden until it is
		// shown.
		foreach (string b in new[] { "CancelBtn", "GetCoinsBtn" })
		{
			GameObject btn = Obj(b, s.buyDialogue);
			Add<BoxCollider>(btn);
			Add<GObuttons>(btn);
		}
	}

	static void LevelSelection()
	{
		GameObject go = Obj("LevelSelectionController");
		Add<AudioSource>(go);
		LevelSelectionController_TLC1 c = Add<LevelSelectionController_TLC1>(go);
		c.btnClickSound = Clip("ButtonClick", 0.2f);
		c.BGMusicGO = SoundObj("LevelSelectionMusic");
		GameObject canvas = UI("LevelSelectionCanvas");
		c.LevelGlowers = Objs("LevelGlow", 5, canvas);
		c.levelButtons = Objs("LevelBtn", 5, canvas);
		c.levelUnlockerAnimators = new Animator[5];
		// The array holds the Animator of each LevelUnlocker1..LevelUnlocker5, all left disabled
		// by WithAnimator.
		for (int i = 0; i < 5; i++) c.levelUnlockerAnimators[i] = WithAnimator(UI("LevelUnlocker" + (i + 1), canvas)).GetComponent<Animator>();
		c.postCleared = UI("PostCleared", canvas, false);
		c.loadingText = UI("LoadingText", canvas, false);
		c.backBtn = UI("BackBtn", canvas);
	}

	static void MissionMap()
	{
		GameObject cam = Camera();
		Add<AudioSource>(cam);
		// SelectionLevel shares the camera object with its AudioSource.
		SelectionLevel s = Add<SelectionLevel>(cam);
		s.buttonClick = Clip("ButtonClick", 0.2f);
		s.myskin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle() } };
		s.font = new Font { name = "MissionFont" };
		s.BGMusicGO = SoundObj("MapMusic");
		GameObject canvas = UI("MapCanvas");
		s.TextMisObj = TextObj("MissionTitle", canvas).gameObject;
		s.TextObj = TextObj("MissionText", canvas).gameObject;
		s.mainCanvasText1 = UI("MapText1", canvas);
		s.mainCanvasText2 = UI("MapText2", canvas);
		s.major = UI("Major", canvas);
		s.LoadingTexture = UI("LoadingTexture", canvas, false);
		s.LoadingGOFull = UI("LoadingFull", canvas, false);
		// The loading text and bar are children of LoadingFull, so they show and hide with it.
		s.Loadingtext = TextObj("LoadingPercent", s.LoadingGOFull);
		s.LoadingBar = Add<Image>(UI("LoadingBar", s.LoadingGOFull));
		GameObject cards = Obj("MissionCards");
		// Cards run from 1 to 9 and are handed out as fields image1..image9; positions grow with
		// i, so Image2 sits at (32, 1.07, 17.64).
		for (int i = 1; i <= 9; i++)
		{
			GameObject card = Obj("Image" + i, cards);
			card.transform.position = new Vector3(16f * i, 0.535f * i, 8.82f * i);
			// Each card gets an inactive child named Lock.
			Obj("Lock", card, false);
			Set(s, "image" + i, card.transform);
		}

		MissionActivator m = Add<MissionActivator>(Obj("MissionActivator"));
		GameObject map = UI("MapPlaces");
		m.openPlaces = Objs("OpenPlace", 9, map);
		m.closedPlaces = Objs("ClosedPlace", 9, map);
		m.currentPlaces = Objs("CurrentPlace", 9, map);
		// Current-place markers are spaced 100 units apart in x, from x = 0 for the first to x =
		// 800 for the ninth.
		for (int i = 0; i < 9; i++) m.currentPlaces[i].transform.position = new Vector3(100f * i, 50f, 0f);
		m.blinkerGO = UI("Blinker", map);
		m.BGmusicGO = SoundObj("MissionMusic");

		MagnifierController g = Add<MagnifierController>(Obj("MagnifierController"));
		g.LevelImage = UI("LevelImage", canvas);
		Add<Image>(g.LevelImage).sprite = new Sprite { name = "LevelMap" };
		g.MagnifierScreen = UI("MagnifierScreen", canvas, false);
		Add<Image>(g.MagnifierScreen);
		GameObject grid = UI("Grid", canvas);
		Add<Image>(grid);
		// The grid gets its Image before GridGlow on the magnifier screen is given the grid
		// object.
		Add<GridGlow>(g.MagnifierScreen).GridTextureGO = grid;
		g.magnifierCrossed = UI("MagnifierCross", canvas);
		g.magnifierBackupPlane = UI("MagnifierBackupPlane", canvas, false);
		g.fakeCross = UI("FakeCross", canvas, false);
		g.blurSheetGO = UI("BlurSheet", canvas, false);
	}
}
