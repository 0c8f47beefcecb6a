/*
 * Plays the TLC missions from their briefing to clear, failure, pause and scene changes, checking
 * the counters, stored prefs, sound lines and ad lines each step leaves behind. Tests that need
 * the briefing or the first-time flow call Start with their own prefs. The others reach play
 * through Mission. Enemy behaviour is checked by polling the host in short waits until an expected
 * line or state appears, with a cap so a broken scene fails instead of hanging.
 */
using UnityEngine;
using Xunit;

// The missions' flow, enemies and own parts, reached by play.
public class MissionTests : PlayerTests
{
	/// <summary>
	/// Same static flag reset as in the mission-part tests, so the prisoner state from another test
	/// cannot leak in.
	/// </summary>
	public MissionTests() { PrisonerAI_TLC.isPlayerInsideCell = true; }

	/// <summary>
	/// The counter reads killed/total, for example "2/4" after two kills of four.
	/// </summary>
	static string Counter { get { return Text("EnemyCounter"); } }

	[Fact]
	public void BriefingTypesOutAndSkipHandsOverToPlay()
	{
		// Marking both first-install prefs False skips the one-time reload and the help screens.
		Start("Level_TLC_1", "SoundOn", "True", "FirstTimeInstallForPlayer", "False", "FirstTimeInstall", "False");
		// Time is slowed here so the next assertion can show that the briefing resets timeScale to
		// 1.
		Time.timeScale = 0.5f;
		Do("wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		// The game controller stays inactive for the whole briefing.
		Assert.False(On("GameController"));
		Do("wait 1.4");
		string typed = Text("DescriptionText");
		Do("wait 0.2");
		// The description text grows over 0.2 seconds, which shows it is typed out and not set in
		// one step.
		Assert.True(Text("DescriptionText").Length > typed.Length);
		Do("wait 2.5");
		Assert.StartsWith("Then", Text("DescriptionText"));
		Assert.True(Logged("[sound] Briefing2 (Briefing2)"));
		Do("wait 2");
		Assert.Equal("Then reach the extraction point.", Text("DescriptionText"));
		// No error line may have been recorded during the briefing.
		Assert.DoesNotContain(Engine.lines, l => l.StartsWith("[error]"));
		Do("click MissionDescription SkipDescription", "wait 0.1");
		Assert.True(On("GameController") && On("radar_camera") && On("Crosshair(Clone)"));
		// Skipping destroys the briefing canvas, so Obj returns null.
		Assert.Null(Obj("DescriptionCanvas"));
		Assert.Equal("0/4", Counter);
		Assert.False(On("HelpScreen"));
	}

	[Fact]
	public void FirstPlayReloadsOnceThenShowsTheHelpInTurn()
	{
		// With no prefs set, the first play reloads the scene once, so two scene lines are
		// recorded.
		Start("Level_TLC_1");
		Do("wait 0.3");
		Assert.Equal(2, Count("[scene] Level_TLC_1"));
		Assert.Equal("False", PlayerPrefs.GetString("FirstTimeInstallForPlayer"));
		Do("wait 0.1", "click MissionDescription SkipDescription", "wait 0.1");
		Assert.True(On("HelpScreen") && On("HelpFirstScreen"));
		// Tapping the help screen advances from the first page to the knife help.
		Do("click HelpScreen TappedOnce");
		Assert.True(On("KnifeHelp") && !On("HelpFirstScreen"));
		Do("wait 0.5");
		// Switching weapon brings up the out-of-ammo help.
		NextWeapon();
		Assert.True(On("OutOfAmmoHelp"));
		Do("wait 5.5");
		Assert.Null(Obj("HelpScreen"));
		// The first-install flag is written as the string "False" once the help has run out.
		Assert.Equal("False", PlayerPrefs.GetString("FirstTimeInstall"));
	}

	[Fact]
	public void EnemiesPatrolThenChaseAndFireAtThePlayer()
	{
		Mission();
		GameObject patrol = Obj("Enemy3");
		// A patrolling enemy's animator state is either 1 or 10.
		Assert.Contains(patrol.GetComponent<Animator>().GetInteger("AnimState"), new[] { 1, 10 });
		Do("wait 2");
		// After two seconds the patroller's z has dropped below 39, so it has moved along its
		// route.
		Assert.True(patrol.transform.position.z < 39f);
		Assert.False(patrol.GetComponent<EnemyAI_TLC>().ActiveMeforAttack);

		// Walking forward for two seconds puts the player within reach of Enemy1, which switches
		// it to attack.
		Do("input Vertical 1", "wait 2", "input Vertical 0", "wait 0.1");
		Assert.True(Obj("Enemy1").GetComponent<EnemyAI_TLC>().ActiveMeforAttack);
		Assert.True(Obj("Enemy1").GetComponent<FiringScript>().enabled);
		// Polls for up to 20 × 0.25 = 5 seconds for Enemy1's fire sound.
		for (int i = 0; i < 20 && !Logged("[sound] EnemyFire (Enemy1)"); i++) Do("wait 0.25");
		Assert.True(Logged("[sound] EnemyFire (Enemy1)"));
	}

	[Fact]
	public void AMovingEnemyHoldsFireWhenAWallHidesThePlayer()
	{
		Mission();
		// The first two enemies are killed so that Enemy4 is the one left chasing the player.
		Do("click Enemy1 ApplyDamage 100", "click Enemy2 ApplyDamage 100");
		Do("input Vertical 1", "wait 5.5", "input Vertical 0");
		FiringScript fire = Obj("Enemy4").GetComponent<FiringScript>();
		// Polls for up to 10 seconds until Enemy4 starts firing.
		for (int i = 0; i < 40 && !fire.enabled; i++) Do("wait 0.25");
		Assert.True(fire.enabled);
		GameObject wall = Build.Obj("Wall");
		wall.transform.position = new Vector3(0, 1, 20);
		// A 6 × 4 × 1 box collider at (0, 1, 20) stands between the enemy and the player.
		Build.Add<BoxCollider>(wall).size = new Vector3(6, 4, 1);
		Do("wait 0.1");
		// Within 0.1 seconds the blocked line of sight turns the enemy's firing off.
		Assert.False(fire.enabled);
	}

	[Fact]
	public void EveryKillCountsWhateverBodyItLeaves()
	{
		Mission();
		// Enemy4 leaves a ragdoll body and Enemy1 a plain dead body, yet both raise the counter by
		// one.
		Do("click Enemy4 ApplyDamage 100", "wait 0.1");
		Assert.Null(Obj("Enemy4"));
		Assert.NotNull(Obj("DeadEnemyRagdoll(Clone)"));
		Assert.Equal("1/4", Counter);
		Do("click Enemy1 ApplyDamage 100", "wait 0.1");
		Assert.NotNull(Obj("DeadEnemy(Clone)"));
		Assert.Equal("2/4", Counter);
	}

	[Fact]
	public void EnemiesHitHarderInLaterMissionsAndStandDownWhenThePlayerDies()
	{
		Mission(2);
		Do("input Vertical 1", "wait 2", "input Vertical 0", "wait 0.1");
		Assert.True(Obj("Enemy1").GetComponent<FiringScript>().enabled);
		// Polls for up to 10 seconds until the player's health has run out.
		for (int i = 0; i < 40 && !GameController_TLC.isPlayerHealthEnded; i++) Do("wait 0.25");
		Assert.Equal(0f, Obj("HealthBarFG").transform.localScale.x);
		// Exactly one hit sound is recorded in all, so in mission two a single hit empties the
		// health bar.
		Assert.Equal(1, Count("[sound] PlayerHit1 (bulletHitSource)") + Count("[sound] PlayerHit2 (bulletHitSource)"));
		Do("wait 0.1");
		Assert.False(Obj("Enemy1").GetComponent<FiringScript>().enabled);
		// Once the player is dead, Enemy1 returns to animator state 0 and leaves attack mode.
		Assert.Equal(0, Obj("Enemy1").GetComponent<Animator>().GetInteger("AnimState"));
		Assert.False(Obj("Enemy1").GetComponent<EnemyAI_TLC>().ActiveMeforAttack);
		// The ambient AudioSource is removed, not just disabled, so GetComponent returns null.
		Assert.Null(Obj("AmbientSound").GetComponent<AudioSource>());

		Assert.False(On("MissionFailedPanel"));
		Do("wait 5");
		// The failed panel is still hidden five seconds after death and shows by 6.2 seconds.
		Assert.False(On("MissionFailedPanel"));
		Do("wait 1.2");
		Assert.True(On("MissionFailedPanel") && !On("GamePlayButtons"));
		Assert.Equal(1, Count("[ads] ShowUnityAddAndHeyzapp"));
		// Escape on the failed panel does not pause.
		Do("key Escape");
		Assert.False(On("PausedPanel"));
	}

	[Fact]
	public void ClearingTheAreaLeadsToTheDestination()
	{
		Mission();
		Assert.Equal("0/4", Counter);
		NextWeapon();
		Press("Fire1");
		Do("wait 0.4");
		NextWeapon();
		Press("Aim");
		// Six aimed bursts finish the remaining enemies, bringing the counter to 4/4.
		Bursts(6);
		Assert.Equal("4/4", Counter);
		// Clearing the area shows the arrow and the distance text toward the destination.
		Assert.True(GameController_TLC.areaCleared && On("ArrowHead") && On("DistanceText"));
		Do("wait 1");
		Assert.True(On("FollowSound"));
		Assert.False(On("MissionClearPanel"));

		// Walking backward for 3.5 seconds reaches the destination, which opens the clear panel
		// after 1.5 seconds more.
		Do("input Vertical -1", "wait 3.5", "input Vertical 0", "wait 1.5");
		Assert.True(On("MissionClearPanel") && !On("GamePlayButtons"));
		Assert.Equal("true", PlayerPrefs.GetString("level1Clear"));
		Do("wait 1");
		// The ad line is recorded once, one second after the clear.
		Assert.Equal(1, Count("[ads] ShowUnityAddAndAdmob"));
		// NextClicked is sent twice, yet only one async load of the next level is recorded.
		Do("click GameController NextClicked", "click GameController NextClicked");
		Assert.True(On("LoadingRotator"));
		Do("wait 0.2");
		Assert.Equal(1, Count("[load] Level_TLC_2 (async)"));
		Assert.Equal("Level_TLC_2", Application.loadedLevelName);
	}

	[Fact]
	public void EscapePausesAndResumesAndTheButtonsWork()
	{
		Mission();
		Do("key Escape");
		Assert.True(On("PausedPanel") && !On("GamePlayButtons") && !On("Crosshair(Clone)"));
		// Pausing sets timeScale to 0 and records the top banner ad line once.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, Count("[ads] ShowBannerAtTop"));
		Vector3 enemy = Obj("Enemy3").transform.position;
		Do("wait 1");
		// With time stopped, the enemy does not move during the one-second wait.
		Assert.Equal(enemy, Obj("Enemy3").transform.position);
		Do("key Escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(On("GamePlayButtons") && !On("PausedPanel"));

		Do("click GameController SitClicked");
		// The sit and stand buttons swap each time one of them is clicked.
		Assert.True(On("StandBtn") && !On("SitBtn"));
		Do("click GameController StandClicked");
		Assert.True(On("SitBtn") && !On("StandBtn"));
		Do("click GameController RestartClicked", "wait 0.1");
		// Restart reloads the same scene, adding a second scene line.
		Assert.Equal(2, Count("[scene] Level_TLC_1"));
		Do("click GameController Level3Load", "wait 0.1");
		Assert.Equal("Level_TLC_3", Application.loadedLevelName);
		Do("click GameController MainMenuClicked", "wait 0.1");
		Assert.Equal("MainMenu 1", Application.loadedLevelName);
	}
}
