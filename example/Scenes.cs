// The scene list in build order, and the set-up that builds each scene's objects.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
	// GameController reads the old levels' flags by build index, so Level1..Level9 are 2..10.
	static readonly string[] order =
	{
		"Splash", "VideoSplash", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9",
		"GameSplash", "MainMenu 1", "LevelSelectionStarter", "Store", "LevelSelection_TLC", "LevelSelectionMapNew",
		"Level_TLC_1", "Level_TLC_2", "Level_TLC_3", "Level_TLC_4", "Level_TLC_5",
	};

	/// <summary>
	/// Maps each scene name to the action that builds it. The old levels pass their number to
	/// OldLevel and the TLC levels pass theirs to Mission, so Level3 runs OldLevel(3) and
	/// Level_TLC_2 runs Mission(2).
	/// </summary>
	static readonly Dictionary<string, Action> setUps = new Dictionary<string, Action>
	{
		{ "Splash", Splash },
		{ "VideoSplash", VideoSplash },
		{ "GameSplash", GameSplash },
		{ "MainMenu 1", MainMenu },
		{ "LevelSelectionStarter", LevelSelectionStarter },
		{ "Store", Store },
		{ "LevelSelection_TLC", LevelSelection },
		{ "LevelSelectionMapNew", MissionMap },
		{ "Level1", () => OldLevel(1) },
		{ "Level2", () => OldLevel(2) },
		{ "Level3", () => OldLevel(3) },
		{ "Level4", () => OldLevel(4) },
		{ "Level5", () => OldLevel(5) },
		{ "Level6", () => OldLevel(6) },
		{ "Level7", () => OldLevel(7) },
		{ "Level8", () => OldLevel(8) },
		{ "Level9", () => OldLevel(9) },
		{ "Level_TLC_1", () => Mission(1) },
		{ "Level_TLC_2", () => Mission(2) },
		{ "Level_TLC_3", () => Mission(3) },
		{ "Level_TLC_4", () => Mission(4) },
		{ "Level_TLC_5", () => Mission(5) },
	};

	// Only scenes with a set-up are in the build; loading any other is refused.
	public static void Install()
	{
		// Where keeps order's sequence, so build indexes follow the array. Every name in order has
		// an entry in setUps, so all 22 names are kept.
		Engine.scenes = order.Where(setUps.ContainsKey).ToList();
		// The dictionary indexer throws KeyNotFoundException for a name with no entry.
		Engine.setUp = name => setUps[name]();
	}

	static void Splash()
	{
		SplashLoadScene s = Add<SplashLoadScene>(Obj("SplashController"));
		// Splash names VideoSplash after 3, VideoSplash names GameSplash after 4, and GameSplash
		// waits 5 with no scene name set here.
		s.loadTimer = 3f;
		s.SceneName = "VideoSplash";
		s.faderBlackGO = Obj("FaderBlack", null, false);
	}

	static void VideoSplash()
	{
		QuatanorVideoSplashController s = Add<QuatanorVideoSplashController>(Obj("VideoSplashController"));
		s.NextLevelName = "GameSplash";
		s.timerToLoadNextLevel = 4f;
		s.turnFadeInOn = Obj("FadeIn", null, false);
	}

	static void GameSplash()
	{
		SplashScreen s = Add<SplashScreen>(Obj("GameSplashController"));
		s.timerToLoad = 5f;
		s.FadeInGO = Obj("FadeIn", null, false);
		s.soundGO = SoundObj("SplashSound");
	}

	static void LevelSelectionStarter()
	{
		Add<SelectionStarter>(Obj("SelectionStarter")).soundGO = SoundObj("LoadingSound");
	}

	static void MainMenu()
	{
		// The MainCamera tag lets Camera.main find it, and the menu script, its audio and the
		// shaker all sit on this camera.
		GameObject cam = Obj("Main Camera");
		cam.tag = "MainCamera";
		Add<Camera>(cam);
		Add<AudioSource>(cam);
		Add<shakerJS>(cam);
		menu m = Add<menu>(cam);
		m.buttonClick = Clip("ButtonClick", 0.2f);

		GameObject loading = UI("LoadingScreen");
		LoadingDots dots = Add<LoadingDots>(loading);
		dots.dots = new[] { UI("Dot1", loading, false), UI("Dot2", loading, false), UI("Dot3", loading, false) };
		Add<MenuGUIRotator>(loading).Target = UI("LoadingWheel", loading).transform;
		m.loadingTex = loading;

		// The loading screen stays active, while the main canvas and all the controls under it
		// start inactive.
		GameObject normal = UI("MainCanvas", null, false);
		m.NormalCanvas = normal;
		foreach (string b in new[] { "PlayBtn", "StoreBtn", "SettingsBtn" }) UI(b, normal);
		m.titleName = UI("Title", normal, false);
		m.swipeGO = UI("SettingsSwipe", normal, false);
		m.SoundOnGO = UI("SoundOnBtn", normal, false);
		m.SoundOffGO = UI("SoundOffBtn", normal, false);
		m.MusicOnGO = UI("MusicOnBtn", normal, false);
		m.MusicOffGO = UI("MusicOffBtn", normal, false);
		m.moreAppsGO = UI("MoreAppsBtn", normal, false);
		m.shareGO = UI("ShareBtn", normal, false);
		m.InfoGO = UI("InfoBtn", normal, false);
		m.adsGO = UI("RemoveAdsBtn", normal, false);

		// The exit and information dialogues are separate root canvases, created inactive, each
		// with its own buttons.
		m.exitDialogueCanvas = UI("ExitDialogCanvas", null, false);
		UI("YesBtn", m.exitDialogueCanvas);
		UI("NoBtn", m.exitDialogueCanvas);
		m.informationCanvas = UI("InformationCanvas", null, false);
		UI("BackBtn", m.informationCanvas);

		m.BGMusicGO = SoundObj("BGMusic");
		m.titleSoundGO = SoundObj("TitleSound");
		m.settingsSound = SoundObj("SettingsSound");
		m.FadeInGO = UI("FadeIn", null, false);
	}
}
