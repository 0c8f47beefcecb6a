/*
 * Drives the splash scenes and the main menu through the Play base class. Each test starts a
 * scene, then feeds it timed waits, Escape presses and clicks routed through "Main Camera". It
 * then checks which objects are on, what PlayerPrefs holds, the loaded level name and the engine's
 * logged lines. Every timing assertion brackets an event between two waits, so a change of a few
 * tenths of a second in a scene's timers breaks these tests.
 */
using UnityEngine;
using Xunit;

public class SplashTests : Play
{
	[Fact]
	public void SplashScreensFadeOneSecondEarlyThenHandOverToTheMenu()
	{
		Start("Splash", "SoundOn", "True");
		// The black fader must still be off at 1.9 seconds and on by 2.1, and VideoSplash must be
		// loaded by 3.1 seconds.
		Do("wait 1.9");
		Assert.False(On("FaderBlack"));
		Do("wait 0.2");
		Assert.True(On("FaderBlack"));
		Do("wait 1");
		Assert.Equal("VideoSplash", Application.loadedLevelName);
		// The next two scenes follow the same pattern of a FadeIn about a second before the
		// switch. VideoSplash is fading by 6.2 seconds in total and GameSplash is loaded by 7.2.
		// GameSplash then fades after 4.1 more seconds, and the menu loads within 1.2 seconds
		// after that.
		Do("wait 3.1");
		Assert.True(On("FadeIn"));
		Do("wait 1");
		Assert.Equal("GameSplash", Application.loadedLevelName);
		Assert.True(On("SplashSound"));
		Do("wait 4.1");
		Assert.True(On("FadeIn"));
		Do("wait 1.2");
		Assert.Equal("MainMenu 1", Application.loadedLevelName);
	}

	[Fact]
	public void SplashSoundStaysOffUnlessSoundIsOn()
	{
		Start("GameSplash");
		Do("wait 0.1");
		Assert.False(On("SplashSound"));
		// This runs again with SoundOn given as False: the loading sound must stay off, yet
		// LevelSelection_TLC must still be loaded within two seconds.
		Start("LevelSelectionStarter", "SoundOn", "False");
		Do("wait 0.1");
		Assert.False(On("LoadingSound"));
		Do("wait 2");
		Assert.True(Logged("[load] LevelSelection_TLC"));
	}
}

public class MainMenuTests : Play
{
	const string Cam = "click \"Main Camera\" ";

	[Fact]
	public void FirstRunWritesItsKeysAndTheLoadingScreenGivesWayToTheMenu()
	{
		Start("MainMenu 1");
		Do("wait 0.1");
		Assert.Equal("False", PlayerPrefs.GetString("AdsFree"));
		Assert.True(PlayerPrefs.HasKey("TotalCash"));
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.False(On("LoadingScreen"));
		Assert.True(On("MainCanvas"));
		// Title comes on only after a delay: it is off at 0.1 seconds and on by 2.1.
		Assert.False(On("Title"));
		Do("wait 2");
		Assert.True(On("Title"));
	}

	[Fact]
	public void SettingsToggleAndStoreSoundAndMusicAndReachShareAndMoreApps()
	{
		Start("MainMenu 1");
		Do("wait 0.1", Cam + "settingsClicked");
		Assert.True(On("SoundOnBtn") && On("MusicOnBtn") && On("ShareBtn"));
		Do(Cam + "ToggleSound", Cam + "ToggleMusic");
		Assert.True(On("SoundOffBtn") && !On("SoundOnBtn") && On("MusicOffBtn") && !On("BGMusic"));
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Do(Cam + "ShareClicked", Cam + "MoreAppsClicked");
		Assert.Contains(Engine.lines, l => l.StartsWith("[share] "));
		Assert.Contains(Engine.lines, l => l.StartsWith("[url] "));
		Do(Cam + "settingsClicked");
		Assert.False(On("SettingsSwipe") || On("ShareBtn"));
	}

	[Fact]
	public void InfoAndTheExitDialogCloseByButtonOrEscapeAndYesQuits()
	{
		Start("MainMenu 1");
		Do("wait 0.1", "key Escape");
		Assert.True(On("ExitDialogCanvas") && !On("MainCanvas"));
		Do(Cam + "NoQuit");
		Assert.True(On("MainCanvas") && !On("ExitDialogCanvas"));
		// Once the dialog closes, the camera is expected to move by itself within 2.6 seconds.
		Vector3 still = Obj("Main Camera").transform.position;
		Do("wait 2.6");
		Assert.NotEqual(still, Obj("Main Camera").transform.position);
		// The second Escape closes the exit dialog that the first one opened, which leaves
		// MainCanvas on.
		Do("key Escape", "key Escape");
		Assert.True(On("MainCanvas"));

		Do(Cam + "InfoClicked");
		Assert.True(On("InformationCanvas") && !On("MainCanvas"));
		Do("key Escape");
		Assert.True(On("MainCanvas") && !On("InformationCanvas") && !On("ExitDialogCanvas"));
		Do(Cam + "InfoClicked", Cam + "InfoBackPressed");
		Assert.True(On("MainCanvas"));
		Do("key Escape", Cam + "YesQuit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PlayLoadsTheFirstMissionAndStoreFadesFirst()
	{
		Start("MainMenu 1");
		Do("wait 0.1", Cam + "PlayClicked", "wait 0.1");
		Assert.True(Logged("[load] Level_TLC_1"));
		Assert.True(Count("[sound] ButtonClick (Main Camera)") > 0);

		Start("MainMenu 1", "SoundOn", "False");
		Do("wait 0.1", Cam + "StoreBtnClicked");
		Assert.True(On("FadeIn"));
		// With sound off, the store button plays no click. Its fade holds the scene change back
		// until somewhere between 1.0 and 1.2 seconds.
		Assert.Equal(0, Count("[sound] ButtonClick (Main Camera)"));
		Do("wait 0.9");
		Assert.Equal("MainMenu 1", Application.loadedLevelName);
		Do("wait 0.2");
		Assert.Equal("LevelSelectionStarter", Application.loadedLevelName);
	}
}
