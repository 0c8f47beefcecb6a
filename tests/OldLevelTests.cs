/*
 * Plays the older sniper levels, whose scenes are named Level plus a number, with shots sent as
 * Fire commands to the M24_Gun object naming their target. Level seeds the sound and first-time
 * prefs, starts the scene and skips the binocular intro, so a test begins in play. KillAll shoots
 * targets from the Enemies list in order. The enemy tests reset the static game-over and
 * mission-complete flags, because a level that ended in an earlier test would otherwise leave them
 * set.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The older missions, Level1..Level9, with the sniper's shot as the host sends it.
public class OldLevelTests : Play
{
	/// <summary>
	/// gunIsZoomed is static, so a zoom left by an earlier test must be cleared.
	/// </summary>
	public OldLevelTests() { Gun.gunIsZoomed = false; }

	/// <summary>
	/// Puts the fixed sound and first-time pairs ahead of the caller's pairs. For example, Level(3,
	/// "TotalCash", "1000") starts Level3 with SoundOn True, FirstTime False, TotalCash 1000.
	/// </summary>
	internal static void Level(int n, params string[] prefs)
	{
		string[] all = new string[prefs.Length + 4];
		new[] { "SoundOn", "True", "FirstTime", "False" }.CopyTo(all, 0);
		prefs.CopyTo(all, 4);
		Start("Level" + n, all);
		// Skipping at 0.1 seconds and waiting 0.3 more leaves the level in play.
		Do("wait 0.1", "click SkipBtn SkipAnimation", "wait 0.3");
	}

	/// <summary>
	/// Reads the controller's instance field enemyKilled, as opposed to the static fields used
	/// elsewhere.
	/// </summary>
	static GameController Controller { get { return Obj("GameController").GetComponent<GameController>(); } }
	/// <summary>
	/// KillAll shoots these names in this order, so KillAll(2) kills only Sniper1 and Patroller. A
	/// count above seven would run past the array.
	/// </summary>
	static readonly string[] Enemies = { "Sniper1", "Patroller", "SitStandEnemy", "Lookout", "Runner", "Leader", "Reserve" };

	static void KillAll(int count = 7)
	{
		for (int i = 0; i < count; i++) Do("click M24_Gun Fire " + Enemies[i]);
		Do("wait 0.1");
	}

	[Fact]
	public void BinocularIntroSkipsToPlayAndFirstTimeHelpStepsThrough()
	{
		// FirstTime is left unset here, so the first-time help runs after the intro.
		Start("Level2", "SoundOn", "True");
		Do("wait 0.1");
		// During the binocular intro none of the play objects is active yet.
		Assert.False(On("GamePlayCanvas") || On("SniperView") || On("GameController"));
		Assert.True(On("BinocularMusic"));
		Do("click SkipBtn SkipAnimation", "wait 0.3");
		Assert.True(On("GamePlayCanvas") && On("SniperView") && On("GameController") && On("ImpFunctions"));
		Assert.False(On("BinocularCanvas") || On("BinocularMusic"));
		Assert.Null(Obj("SkipBtn"));

		Assert.True(On("GamePlayHelp"));
		Do("wait 2");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(On("HelpBG") && AudioListener.pause);
		// A touch on the right side dismisses the paused help and restores time.
		Do("touch 1800 500");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(On("HelpBG"));
		Do("wait 1.1", "touch 60 500", "wait 3.1", "touch 900 500", "wait 1.1");
		// The intermediate touches step through the help but do not yet write the flag.
		Assert.NotEqual("False", PlayerPrefs.GetString("FirstTime"));
		Do("touch 1700 150");
		// The final touch writes FirstTime False and destroys the checker.
		Assert.Equal("False", PlayerPrefs.GetString("FirstTime"));
		Assert.Null(Obj("FirstTimeChecker"));
	}

	[Fact]
	public void EquippedGunAndArmourShowAndHealthKitsHealOnlyWhenHurt()
	{
		Level(1, "GunEquipped", "4", "ArmourEquipped", "1", "TotalHealthKits", "2");
		// GunEquipped 4 shows Gun8, and ArmourEquipped 1 shows the armour bar with text "4".
		Assert.True(On("Gun8") && !On("Gun7"));
		Assert.True(On("ArmourBarFG"));
		Assert.Equal("4", Text("ArmourText"));
		Assert.Equal("2", Text("HealthKits"));
		Assert.Equal(100, GameController.PlayerHealth);

		Do("click GameController IncreaseHealthBtn");
		// At full health a kit is not used, so the count stays at 2.
		Assert.Equal(2, PlayerPrefs.GetInt("TotalHealthKits"));
		// A missed shot starts the fight, and the enemies' fire drains the bar.
		Do("click M24_Gun Fire");
		// Polls for up to 30 seconds until health drops to 50 or below.
		for (int i = 0; i < 60 && GameController.PlayerHealth > 50; i++) Do("wait 0.5");
		Assert.Equal(GameController.PlayerHealth + "%", Text("HealthText"));
		float hurt = Obj("HealthBar").transform.localScale.x;
		// Three clicks but only two kits: the bar grows by two steps of 0.166, and the third click
		// changes nothing.
		Do("click GameController IncreaseHealthBtn", "click GameController IncreaseHealthBtn", "click GameController IncreaseHealthBtn");
		Assert.Equal(hurt + 2 * 0.166f, Obj("HealthBar").transform.localScale.x, 3);
		Assert.Equal(0, PlayerPrefs.GetInt("TotalHealthKits"));
		Assert.Equal("0", Text("HealthKits"));

		// A second start within the same test: GunEquipped 0 shows Gun7, and ArmourEquipped 10
		// shows no armour bar.
		Level(1, "GunEquipped", "0", "ArmourEquipped", "10");
		Assert.True(On("Gun7") && !On("ArmourBarFG"));
	}

	[Fact]
	public void NoEnemiesLeftCompletesTheLevelOncePaidAndStoredByBuildIndex()
	{
		Level(3, "TotalCash", "1000");
		Do("click Sniper1 ApplyDamage 60");
		// Sixty damage does not kill Sniper1, so the counter stays at 7.
		Assert.Equal("7", Text("EnemiesCounter"));
		KillAll();
		Assert.Equal("0", Text("EnemiesCounter"));
		Assert.Equal(7, Controller.enemyKilled);
		Do("wait 3.8");
		// The level completes between 3.8 and 4.2 seconds after the last kill.
		Assert.False(GameController.isMissionComplete);
		Do("wait 0.4");
		Assert.True(On("MissionCompleteMenu") && !On("GamePlayCanvas"));
		Do("wait 1");
		// Cash is 1000 + 7 × 30 + 300 = 1510: 30 per kill plus a 300 bonus. The reward text shows
		// only the kill part, 210, with a leading space.
		Assert.Equal(1000 + 7 * 30 + 300, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(" 210", Text("MC_rewardedCoins"));
		Assert.Equal("true", PlayerPrefs.GetString("level3Clear"));
		// Only this level's clear flag is written; the level before it stays unset.
		Assert.NotEqual("true", PlayerPrefs.GetString("level2Clear"));
		Assert.Equal(1, Count("[ads] ShowUnityAddAndAdmob"));
		Do("click GameController NextMission", "wait 0.1");
		Assert.Equal("Level4", Application.loadedLevelName);
	}

	[Fact]
	public void Level9EndsOnlyOnceThePrisonLockIsShot()
	{
		Level(9);
		KillAll();
		Do("wait 4.5");
		Assert.True(On("BreakLockText") && On("PrisonLock"));
		Assert.False(GameController.isMissionComplete);
		// Shooting the lock opens the door and starts the prisoner's walk before the complete menu
		// shows.
		Do("click M24_Gun Fire PrisonLock", "wait 0.1");
		Assert.True(Obj("PrisonDoor").GetComponent<Animation>().IsPlaying("DoorOpening") && Obj("Prisoner").GetComponent<Animation>().IsPlaying("maleWalk"));
		Assert.True(On("PrisonerShowingCameraMC") && !On("MissionCompleteMenu"));
		Do("wait 4");
		Assert.True(On("MissionCompleteMenu"));
		Assert.Equal("true", PlayerPrefs.GetString("level9Clear"));
		float health = Obj("HealthBar").transform.localScale.x;
		Do("wait 1");
		// After completion the health bar no longer changes.
		Assert.Equal(health, Obj("HealthBar").transform.localScale.x);
	}

	[Fact]
	public void EmptyHealthFailsTheLevelPayingForKills()
	{
		Level(2, "TotalCash", "100");
		KillAll(2);
		// Polls for up to 60 seconds until the game is over.
		for (int i = 0; i < 120 && !GameController.isGameOver; i++) Do("wait 0.5");
		Assert.Equal(0, GameController.PlayerHealth);
		Assert.False(Obj("Player").GetComponent<FPSInputController>().enabled);
		Do("wait 0.4");
		Assert.True(On("DeathCamera") && On("FailedSpray"));
		Do("wait 3.6");
		Assert.True(On("MissionFailedMenu"));
		Assert.Equal(" 2/7", Text("Mfailed_enemyKilled"));
		Do("wait 1");
		// A failed level still pays 30 per kill: 100 + 2 × 30 = 160.
		Assert.Equal(100 + 2 * 30, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(1, Count("[ads] ShowUnityAddAndHeyzapp"));
		Do("click GameController ReplayClicked", "wait 0.1");
		// Replay reloads the same level, adding a second scene line.
		Assert.Equal(2, Count("[scene] Level2"));
	}

	[Fact]
	public void EscapePausesEverythingAndMenuLeadsToTheMap()
	{
		Level(1);
		Do("key Escape");
		Assert.True(On("PauseMenu") && !On("GamePlayCanvas"));
		// Pausing also pauses audio and sets timeScale to 0, and a second Escape undoes both.
		Assert.True(GameController.isPause && AudioListener.pause);
		Assert.Equal(0f, Time.timeScale);
		Do("key Escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(On("GamePlayCanvas") && !AudioListener.pause);
		Do("click GameController MenuClicked", "wait 0.1");
		Assert.True(Logged("[load] LevelSelectionMapNew"));
	}

	[Fact]
	public void ZoomSliderSetsTheZoomIndexAndText()
	{
		Level(1, "GunEquipped", "2");
		Gun gun = Obj("M24_Gun").GetComponent<Gun>();
		// The slider value is set first, then sliderMoved is called to apply it.
		Do("click Slider set_value 6", "click ImpFunctions sliderMoved");
		Assert.True(Gun.gunIsZoomed);
		Assert.Equal(6, gun.IndexZoom);
		// With gun 2, index 6 shows 1.5x and hides the arrow hints; index 0 unzooms, shows them
		// again and reads 0x.
		Assert.Equal("1.5x", Text("ZoomValueText"));
		Assert.False(On("LeftArrow") || On("RightGlow"));
		Do("click Slider set_value 0", "click ImpFunctions sliderMoved");
		Assert.False(Gun.gunIsZoomed);
		Assert.True(On("LeftArrow") && On("RightGlow"));
		Assert.Equal("0x", Text("ZoomValueText"));

		Level(1, "GunEquipped", "4");
		Do("click Slider set_value 12", "click ImpFunctions sliderMoved");
		Assert.Equal(12, Obj("M24_Gun").GetComponent<Gun>().IndexZoom);
		// With gun 4, index 12 shows 4x.
		Assert.Equal("4x", Text("ZoomValueText"));
	}

	[Fact]
	public void SideTouchesMoveThePlayerAndFirstFireStopsTheVehicles()
	{
		Level(1);
		// A touch at x 200 moves the player left, and a touch at x 1800 moves them right.
		Do("touch 200 500", "wait 0.034");
		Assert.True(Obj("Player").transform.position.x < 0f);
		Assert.True(Obj("PlayerMovementSound").GetComponent<AudioSource>().enabled);
		Do("wait 0.1");
		// The movement sound is on while moving and off 0.1 seconds later.
		Assert.False(Obj("PlayerMovementSound").GetComponent<AudioSource>().enabled);
		float x = Obj("Player").transform.position.x;
		Do("touch 1800 500", "wait 0.034");
		Assert.True(Obj("Player").transform.position.x > x);

		Vector3 truck = Obj("Truck").transform.position;
		Do("wait 0.5");
		// Before the first shot the truck is moving.
		Assert.NotEqual(truck, Obj("Truck").transform.position);
		Do("click M24_Gun Fire", "wait 1.4");
		Assert.NotNull(Obj("Truck").GetComponent<hoMove>());
		Do("wait 0.2");
		// The truck's hoMove is still there 1.4 seconds after the first shot and removed by 1.6
		// seconds, along with the driver.
		Assert.Null(Obj("Truck").GetComponent<hoMove>());
		Assert.Null(Obj("DrivingSoldier"));
	}
}

public class OldLevelEnemyTests : Play
{
	// As at a fresh start: a level before it may have ended the game.
	public OldLevelEnemyTests() { Gun.gunIsZoomed = GameController.isGameOver = GameController.isMissionComplete = false; }

	/// <summary>
	/// True while clip is playing on obj's Animation; obj must exist, or this throws.
	/// </summary>
	static bool Playing(string obj, string clip) { return Obj(obj).GetComponent<Animation>().IsPlaying(clip); }

	[Fact]
	public void EnemiesWaitForTheSnipersFirstShotThenAttackFromEverySide()
	{
		OldLevelTests.Level(9);
		Do("wait 1.7");
		// Before any shot, firstFire is false and the enemies stay in their idle animations.
		Assert.False(FPSInputController.firstFire);
		Assert.True(Playing("Patroller", "Walk") || Playing("Patroller", "LookAround") || Playing("Patroller", "Smoke"));
		Assert.True(Playing("Leader", "Address") || Playing("Leader", "Point"));
		Assert.False(Obj("Runner").GetComponent<MobileAttackEnemyAI>().enabled);
		Assert.False(Obj("EnemyHeli").GetComponent<hoMove>().enabled);
		Assert.False(On("Sniper1/MuzzleFlash") || Obj("Siren").GetComponent<AudioSource>().enabled);

		// Shooting SitStandEnemy sets firstFire, which starts the sniper, runner, leader,
		// helicopter, dog, siren and prisoner reactions checked below.
		Do("click M24_Gun Fire SitStandEnemy", "wait 1.5");
		Assert.True(FPSInputController.firstFire);
		Assert.Null(Obj("SitStandEnemy"));
		Assert.True(Playing("Sniper1", "Fire") && On("Sniper1/MuzzleFlash"));
		Assert.True(Logged("[sound] SniperFire (Sniper1)"));
		Assert.True(Obj("Runner").GetComponent<MobileAttackEnemyAI>().enabled && !Obj("Runner").GetComponent<EnemypetrolAI>().enabled);
		Assert.True(Obj("Leader").GetComponent<EnemypetrolAI>().enabled);
		Assert.Null(Obj("Leader").GetComponent<LeaderAddressing>());
		Assert.True(Obj("EnemyHeli").GetComponent<hoMove>().enabled && Obj("EnemyHeli").GetComponent<AudioSource>().enabled);
		Assert.True(Logged("[sound] DogBark (Dog)"));
		Assert.True(Obj("Siren").GetComponent<AudioSource>().enabled);
		Assert.True(Obj("Wind").GetComponent<AudioSource>().volume < 1f);
		Assert.True(Playing("Prisoner", "RunInside") || Playing("Prisoner", "Afraid"));
		Do("wait 5");
		Assert.True(Obj("Dog").GetComponent<hoMove>().enabled);
		// Five seconds after the shot the patroller is within 3.5 units of its firing position.
		Assert.True(Vector3.Distance(Obj("Patroller").transform.position, Obj("PatrollerFirePos").transform.position) < 3.5f);
	}

	[Fact]
	public void TheFirstShotStartsTheDrainBeforeTheHelicopterArrivesAndItsGunsDrainItToo()
	{
		OldLevelTests.Level(1);
		// A missed shot turns the health decreaser on within 2.2 seconds.
		Do("click M24_Gun Fire", "wait 2.2");
		Assert.True(On("HealthDecreaser"));
		Do("wait 4.3");
		// By 6.5 seconds health has dropped although the helicopter's gun is not yet on.
		Assert.True(!On("HeliGun1") && GameController.PlayerHealth < 100);
		// Polls for up to 20 seconds for the helicopter's gun.
		for (int i = 0; i < 40 && !On("HeliGun1"); i++) Do("wait 0.5");
		Assert.True(On("HeliHealthDecreaser") && Obj("HeliFire").GetComponent<AudioSource>().enabled);
		Obj("EnemyHeli").transform.position += new Vector3(0, 0, 5);
		Do("wait 0.1");
		// Moving the helicopter 5 units along z turns its gun, decreaser and fire sound off within
		// 0.1 seconds.
		Assert.False(On("HeliGun1") || On("HeliHealthDecreaser") || Obj("HeliFire").GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void ALinearRunnerHitAtItsPointGoesOnToItsNextPoint()
	{
		OldLevelTests.Level(9);
		MobileAttackEnemyAI runner = Obj("Runner").GetComponent<MobileAttackEnemyAI>();
		runner.isLinearPathFollow = true;
		// Gives the runner a linear path of four points.
		runner.attackPoints = new[] { Obj("RunnerCover1"), Obj("RunnerCover2"), Obj("SeePlayerPoint"), Obj("LeaderStage") };
		Do("click M24_Gun Fire SitStandEnemy");
		for (int i = 0; i < 60 && !Obj("Runner").GetComponent<Animation>().IsPlaying("Fire"); i++) Do("wait 0.1");
		// Polls for up to 6 seconds until the runner fires, then forces its hit animation.
		Obj("Runner").GetComponent<Animation>().Play("HitFromFront", PlayMode.StopAll);
		Do("wait 1.5");
		// After the hit the runner's next destination is the following point, RunnerCover2.
		Assert.Equal(Obj("RunnerCover2").transform.position, Obj("Runner").GetComponent<NavMeshAgent>().destination);
	}

	[Fact]
	public void TheReserveTakesSniper1sPlace()
	{
		OldLevelTests.Level(1);
		Do("click M24_Gun Fire Patroller", "wait 0.1");
		// Killing the patroller does not bring in the reserve; killing Sniper1 does.
		Assert.False(Obj("Reserve").GetComponent<EnemypetrolAI>().enabled);
		Do("click M24_Gun Fire Sniper1", "wait 0.1");
		Assert.True(Obj("Reserve").GetComponent<EnemypetrolAI>().enabled);
	}

	[Fact]
	public void TheLookoutsLateWarningStartsTheFightWhileTheBinocularViewStays()
	{
		// The intro is not skipped here, so the fight must be started by the lookout's warning.
		Start("Level4", "SoundOn", "True", "FirstTime", "False");
		Do("wait 0.1");
		Assert.False(FPSInputController.firstFire);
		// Polls for up to 80 seconds for firstFire.
		for (int i = 0; i < 40 && !FPSInputController.firstFire; i++) Do("wait 2");
		Assert.True(FPSInputController.firstFire);
		Assert.True(Obj("Lookout").GetComponent<EnemypetrolAI>().enabled);
		// The warning removes the lookout's game-over condition component.
		Assert.Null(Obj("Lookout").GetComponent<SpecificGameOverCondition>());
		Do("wait 10");
		Assert.True(On("BinocularCanvas"));
		// The binocular canvas is still on while health has already dropped.
		Assert.True(Obj("HealthBar").transform.localScale.x < 1f);
	}

	[Fact]
	public void ASoldierWhoReachesHisHelicopterEscapesAndTheMissionFails()
	{
		OldLevelTests.Level(3, "TotalCash", "100");
		Do("click Sniper1 ApplyDamage 100");
		// Polls for up to 15 seconds until the soldier has gone inactive at the helicopter.
		for (int i = 0; i < 30 && On("HeliSoldier"); i++) Do("wait 0.5");
		Do("wait 0.1");
		Assert.True(Obj("Rotor").GetComponent<StartHeli>().enabled && Obj("Heli").GetComponent<AudioSource>().enabled);
		Do("wait 4");
		// Four seconds after take-off starts, the helicopter is above y 2, and the mission has not
		// failed yet.
		Assert.True(Obj("Heli").transform.position.y > 2f);
		Assert.False(GameController.isGameOver || On("BaseCommanderInfo"));
		for (int i = 0; i < 30 && !GameController.isGameOver; i++) Do("wait 0.5");
		// An escape fails the mission as unkilled and shows the commander info.
		Assert.True(GameController.isMissionFailedUnKilled && On("BaseCommanderInfo"));
		// Moves the last helicopter point to where the helicopter already is.
		Obj("HeliPoint3").transform.position = Obj("Heli").transform.position;
		Do("wait 4");
		Assert.True(On("HeliShowingCamera") && On("MissionFailedMenu") && !On("DeathCamera"));
		Assert.DoesNotContain(Engine.lines, l => l.StartsWith("[error]"));
		Assert.Equal(" 1/7", Text("Mfailed_enemyKilled"));
		// Cash is 100 + 30 for the one kill = 130.
		Assert.Equal(130, PlayerPrefs.GetInt("TotalCash"));
	}

	[Fact]
	public void TankRocketShowsTheBloodAndItFadesOut()
	{
		Start("Level5", "SoundOn", "True", "FirstTime", "False");
		// 3.5 seconds after the skip, the tank's rocket has hit and the blood overlay is showing.
		Do("wait 0.1", "click SkipBtn SkipAnimation", "wait 3.5");
		Assert.True(Obj("OnScreenBloodEffectTank").GetComponent<OnscreenBlood>().enabled);
		Assert.True(Obj("OnScreenBloodEffectTank").GetComponent<Image>().color.a > 0.5f);
		Assert.NotNull(Obj("RocketExplosion(Clone)"));
		Do("wait 0.5");
		// The rocket object is gone 0.5 seconds later.
		Assert.Null(Obj("Rocket"));
		Do("wait 2");
		Assert.False(Obj("OnScreenBloodEffectTank").GetComponent<OnscreenBlood>().enabled);
		// Two seconds on, the overlay has faded to alpha 0 and its script has disabled itself.
		Assert.Equal(0f, Obj("OnScreenBloodEffectTank").GetComponent<Image>().color.a);
	}

	[Fact]
	public void DeadBodiesEffectsAndPropsDoWhatTheirCodeSays()
	{
		Start("Level1", "SoundOn", "True", "FirstTime", "False");
		// The decal's scale is read before play so that its later growth can be measured.
		float decal = Obj("BloodDecal").transform.localScale.x;
		Assert.Equal("Placeholder", Obj("Billboard").GetComponent<Renderer>().material.mainTexture.name);
		Do("wait 0.1", "click SkipBtn SkipAnimation", "wait 0.2");
		Assert.True(Logged("[log] namecommanche_propeller"));
		// The blood pool sits at y 0 once play starts.
		Assert.Equal(0f, Obj("BloodPool").transform.position.y);

		Do("click Runner ApplyDamage 100", "wait 0.05");
		Assert.NotNull(Obj("BloodBurst(Clone)"));
		// A kill spawns a blood burst and a dead body playing either DieBack or DieSide.
		Assert.True(Obj("DeadSoldier(Clone)").GetComponent<Animation>().IsPlaying("DieBack") || Obj("DeadSoldier(Clone)").GetComponent<Animation>().IsPlaying("DieSide"));
		Assert.Equal(1, Obj("GameController").GetComponent<GameController>().enemyKilled);
		Do("click Sniper1 ApplyDamage 100", "wait 0.5");
		Assert.Equal(2, Obj("GameController").GetComponent<GameController>().enemyKilled);
		// Each kill raises enemyKilled, and the burst is gone within 0.5 seconds.
		Assert.Null(Obj("BloodBurst(Clone)"));

		// Polls for up to 5 seconds for a dust effect.
		for (int i = 0; i < 10 && Obj("Dust(Clone)") == null; i++) Do("wait 0.5");
		Assert.True(Obj("Dust(Clone)/DustSound").GetComponent<AudioSource>().enabled);
		Do("wait 8");
		// After eight seconds the pool and decal have grown and the bird and cloud have moved.
		Assert.True(Obj("BloodPool").transform.localScale.x > 0.1f);
		Assert.Equal(1f, Obj("BloodPool").GetComponent<Renderer>().material.color.a);
		Assert.True(Obj("BloodDecal").transform.localScale.x > decal);
		Assert.NotEqual(Vector3.zero, Obj("Bird").transform.position);
		Assert.NotEqual(new Vector3(0, 50, 100), Obj("Cloud").transform.position);

		Do("click GameController RestartButton", "wait 0.1");
		// Restart leaves exactly two objects named ReusableProps in the engine.
		Assert.Equal(2, Engine.Objects.Count(g => g.name == "ReusableProps"));
	}
}
