/*
 * Drives single TLC missions through the shared player helpers and checks each mission's scripted
 * pieces: the prisoner rescue, the ambush and key door, the closing scenes of missions three and
 * five, the reinforcements in mission four, and small scene helpers. Each test starts a mission,
 * feeds timed input and wait commands, then asserts on objects' active state, components,
 * on-screen texts and recorded host lines. The constructor resets a static flag before every test
 * because it outlives the test that changed it.
 */
using UnityEngine;
using Xunit;

// Each mission's own parts, and the helpers that sit in the missions.
public class MissionPartTests : PlayerTests
{
	/// <summary>
	/// isPlayerInsideCell is static, so a value left by an earlier test would carry over; xUnit
	/// builds a new instance per test, so this reset runs before each one.
	/// </summary>
	public MissionPartTests() { PrisonerAI_TLC.isPlayerInsideCell = true; }

	// Holds the trigger, reloading between magazines, until the counter reads this.
	static void FireUntil(int kills)
	{
		// Runs at most five rounds of aim, four bursts, reload and a two-second wait, stopping
		// early once enemyKillCounter reaches kills. For example, FireUntil(6) with the counter at
		// 4 after the first round goes on to a second round.
		for (int i = 0; i < 5 && GameController_TLC.enemyKillCounter < kills; i++)
		{
			Press("Aim");
			Bursts(4);
			Press("Reload");
			Do("wait 2");
		}
		// If five rounds are not enough, the test fails here instead of going on with enemies
		// still standing.
		Assert.True(GameController_TLC.enemyKillCounter >= kills);
	}

	/// <summary>
	/// Turning is a held axis, so it must be zeroed afterwards or the view keeps turning. For
	/// example, Turn(-1, 1.5f) sends Mouse X -1, waits 1.5 seconds, then sends Mouse X 0.
	/// </summary>
	static void Turn(float mouseX, float seconds)
	{
		Do("input \"Mouse X\" " + mouseX, "wait " + seconds, "input \"Mouse X\" 0");
	}

	[Fact]
	public void BreakingTheLockFreesThePrisonerWhoTalksAndFollows()
	{
		Mission(1);
		NextWeapon();
		// Turning left for 1.5 seconds faces the lock before the shot.
		Turn(-1, 1.5f);
		Press("Fire1");
		Do("wait 0.2");
		// Obj returns null once the lock object has been destroyed.
		Assert.Null(Obj("CellLock"));
		Assert.True(Obj("CellDoor").GetComponent<Animator>().enabled);
		Assert.True(OpenPrisonerDoor.RefugeesFree && PrisonerAI_TLC.isFollowPlayer);
		Assert.True(On("PrisonerConvoBox") && !On("ArrowHead"));
		Do("wait 1");
		// The thanks line only appears after the one-second wait, not at the moment of the shot.
		Assert.Equal("Thank you!", Text("RefugeeText"));
		Assert.True(On("CellTrigger"));

		// Into the cell and out again: the prisoner walks its way out, then follows.
		Do("input Vertical 1", "wait 3", "input Vertical 0", "wait 0.5");
		// Walking back out of the cell is what clears isPlayerInsideCell.
		Do("input Vertical -1", "wait 3", "input Vertical 0");
		Assert.False(PrisonerAI_TLC.isPlayerInsideCell);
		// Eight seconds give the prisoner time to walk out on its own and catch up with the
		// player.
		Do("wait 8");
		Vector3 p = Obj("Prisoner").transform.position;
		// An x above -4 shows the prisoner has left the cell.
		Assert.True(p.x > -4f);
		Assert.True(Obj("Prisoner").GetComponent<NavMeshAgent>().enabled);
		Assert.True(Vector3.Distance(p, Player.transform.position) < 4f);
		Assert.Equal("Let's go.", Text("RefugeeText"));
		Do("input Vertical 1", "wait 3", "input Vertical 0");
		// Walking forward again sets the flag back to true.
		Assert.True(PrisonerAI_TLC.isPlayerInsideCell);
	}

	[Fact]
	public void AmbushLineBringsInTwoEnemiesAndTheDoorOpensForTheKey()
	{
		Mission(2);
		Assert.False(On("Enemy5"));
		// Walking forward for 1.5 seconds crosses the ambush line, which activates Enemy5 and
		// Enemy6.
		Do("input Vertical 1", "wait 1.5", "input Vertical 0", "wait 0.1");
		Assert.True(On("Enemy5") && On("Enemy6"));
		// Out of range, they come in without firing.
		Assert.Equal(0, Count("[sound] EnemyFire (Enemy5)"));
		// The counter shows six enemies in all for this mission.
		Assert.Equal("0/6", Text("EnemyCounter"));

		// Without the key the door stays shut; the key, to the left of it, opens it.
		Do("input Vertical -1", "wait 2", "input Vertical 0");
		// The door's animator stays disabled while the key has not been picked up.
		Do("input Horizontal 1", "wait 0.8", "input Horizontal 0", "wait 0.1");
		Assert.False(Obj("L2Door").GetComponent<Animator>().enabled);
		// Moving left for 1.3 seconds reaches the key, which is destroyed on pickup and shows the
		// hint.
		Do("input Horizontal -1", "wait 1.3", "input Horizontal 0");
		Assert.Null(Obj("L2Key"));
		Assert.True(On("KeyCollectedHint"));
		Do("input Horizontal 1", "wait 1", "input Horizontal 0", "wait 0.1");
		Assert.True(Obj("L2Door").GetComponent<Animator>().enabled && On("GeneralAssistant"));
		Do("wait 4");
		// Within four seconds the assistant reaches CornerPoint, to within 0.5 units.
		Assert.True(Vector3.Distance(Obj("GeneralAssistant").transform.position, Obj("CornerPoint").transform.position) < 0.5f);
	}

	[Fact]
	public void MissionThreeClosesWithItsOwnSceneAndClearsItself()
	{
		Mission(3);
		// The mission starts with the blackened house shown and the clean one hidden.
		Assert.True(On("BlackenedHouse") && !On("CleanHouse"));
		NextWeapon(2);
		Press("Aim");
		Bursts(6);
		Do("input Vertical -1", "wait 3.5", "input Vertical 0", "wait 0.2");
		// Walking back onto the completer hides the player object and starts the fader.
		Assert.True(On("Mission3Completer") && !On("!!!FPS Player") && On("Fader"));
		Do("wait 3");
		Assert.True(On("MissionCompleteCamera") && !On("EscapeHeli"));
		// The clear flag is stored as the string "true", not as an int.
		Assert.Equal("true", PlayerPrefs.GetString("level3Clear"));
		Do("wait 6");
		Assert.True(GameController_TLC.isMCleared && On("MissionCompleteCanvas"));
		Assert.True(GameController_TLC.mission3CompleteBombStart);
	}

	[Fact]
	public void MissionFiveKeepsPauseOffDuringItsClosingScene()
	{
		Mission(5);
		NextWeapon(2);
		// Holding Fire1 for one second brings in Enemy5 and Enemy6.
		Do("input Fire1 1", "wait 1", "input Fire1 0", "wait 0.1");
		Assert.True(On("Enemy5") && On("Enemy6"));
		Do("key Escape");
		Assert.True(On("PausedPanel") && !On("Joystick"));
		// The second Escape resumes play, so the firing that follows is not frozen.
		Do("key Escape");
		FireUntil(6);
		Do("input Vertical -1");
		// Polls for up to 60 × 0.05 = 3 seconds, walking backward, until the closing scene object
		// is on.
		for (int i = 0; i < 60 && !On("Level5MC"); i++) Do("wait 0.05");
		// Escape pressed once the closing scene has started must not open the pause panel or stop
		// time.
		Do("input Vertical 0", "key Escape");
		Assert.False(On("PausedPanel"));
		Assert.Equal(1f, Time.timeScale);
		Do("wait 3");
		Assert.True(On("MissionCompleteCamera") && !On("GamePlayCanvas"));
		Assert.Equal("true", PlayerPrefs.GetString("level5Clear"));
		Do("wait 16");
		Assert.True(On("MissionCompleteCanvas") && On("FinalChat"));
		// Escape on the cleared mission goes back to the main menu.
		Do("key Escape", "wait 0.1");
		// On the cleared mission, Escape loads the main menu scene.
		Assert.Equal("MainMenu 1", Application.loadedLevelName);
	}

	[Fact]
	public void ReinforcementsComeAsEnemiesFall()
	{
		Mission(4);
		// At the start Enemy5, Enemy7 and the second spawner are active, Enemy8 is not yet, and
		// the first spawner is already destroyed.
		Assert.True(On("Enemy5") && On("Enemy7") && On("second 3 Instantiater") && !On("Enemy8"));
		Assert.Null(Obj("First 3 Instantiater"));
		Do("click Enemy1 ApplyDamage 100", "click Enemy2 ApplyDamage 100", "wait 0.1");
		// Two kills are not enough to bring in the next group.
		Assert.False(On("Enemy8"));
		Do("click Enemy3 ApplyDamage 100", "wait 0.1");
		// The third kill brings in Enemy8 and Enemy10.
		Assert.True(On("Enemy8") && On("Enemy10"));
	}

	[Fact]
	public void HelpersDoWhatTheirCodeSays()
	{
		// The briefing camera's listener follows the camera.
		Briefing();
		// One short wait lets the briefing camera's listener settle before the check.
		Do("wait 0.1");
		Assert.True(Obj("DescriptionCamera").GetComponent<AudioListener>().enabled);
		// Disabling the camera turns off its listener within 0.05 seconds.
		Obj("DescriptionCamera").GetComponent<Camera>().enabled = false;
		Do("wait 0.05");
		Assert.False(Obj("DescriptionCamera").GetComponent<AudioListener>().enabled);
		Do("click MissionDescription SkipDescription", "wait 0.6");
		// Skipping the briefing spawns the ammo crate.
		Assert.True(On("AmmoCrate(Clone)"));
		// The patrol point ends up at world position (0, 1, 36) with no parent.
		Assert.Equal(new Vector3(0, 1, 36), Obj("PatrolPoint1").transform.position);
		Assert.Null(Obj("PatrolPoint1").transform.parent);
		Assert.True(Obj("AmbientSound").GetComponent<AudioSource>().enabled);
		Do("input Vertical 1", "wait 2", "input Vertical 0");
		// Polls for up to 5 seconds for an enemy's fire effect to appear after the player walks
		// in.
		for (int i = 0; i < 100 && Obj("EnemyFireEffect(Clone)") == null; i++) Do("wait 0.05");
		GameObject effect = Obj("EnemyFireEffect(Clone)");
		Assert.NotNull(effect);
		// Clearing IsVisible stops emission on the effect's Flash child.
		effect.GetComponent<EffectSettings>().IsVisible = false;
		Do("wait 0.05");
		Assert.False(Obj("EnemyFireEffect(Clone)/Flash").GetComponent<ParticleSystem>().enableEmission);
		Do("wait 0.3");
		// The effect object is destroyed within 0.3 seconds.
		Assert.Null(Obj("EnemyFireEffect(Clone)"));
	}
}
