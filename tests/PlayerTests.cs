/*
 * Drives the first-person player through mission scenes with scripted command strings, then checks
 * movement, weapons and health against scene objects, on-screen text and logged sound lines. Each
 * test starts through Mission, which skips the briefing and then feeds inputs and waits before
 * asserting. The helpers keep no state of their own. Which weapon is drawn depends on the order of
 * calls: the knife comes first, and stepping runs knife, pistol, rifle, shotgun, SMG, wrapping at
 * both ends.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The player of the missions: moving, weapons, health.
public class PlayerTests : Play
{
	// The mission on its briefing, then past it.
	protected static void Briefing(int n = 1)
	{
		// The scene name is built from the number, so 4 gives Level_TLC_4; the remaining arguments
		// are key and value pairs that set SoundOn to True and set the music and both
		// first-install flags to False.
		Start("Level_TLC_" + n, "SoundOn", "True", "MusicOn", "False", "FirstTimeInstallForPlayer", "False", "FirstTimeInstall", "False");
	}

	protected static void Mission(int n = 1)
	{
		Briefing(n);
		// The short first wait lets the briefing come up before its skip is clicked, and the 0.6
		// wait after it lets the mission start before a test acts.
		Do("wait 0.1", "click MissionDescription SkipDescription", "wait 0.6");
	}

	protected static void Press(string input, float hold = 0.1f)
	{
		// The input goes to 1 for hold seconds and then back to 0, giving one press and release;
		// the 0.1 default suits triggers and toggles such as Crouch and Aim.
		Do("input " + input + " 1", "wait " + hold, "input " + input + " 0");
	}

	// Holds the trigger in short bursts, so the recoil eases back between them.
	protected static void Bursts(int count)
	{
		for (int i = 0; i < count; i++) Do("input Fire1 1", "wait 0.3", "input Fire1 0", "wait 0.4");
	}

	protected static GameObject Player { get { return Obj("!!!FPS Player"); } }
	protected static string Ammo { get { return Text("AmmoText"); } }
	/// <summary>
	/// Takes the loaded rounds from the ammo text: "12/36" splits at the slash and parses to 12;
	/// int.Parse throws if nothing numeric comes before the slash.
	/// </summary>
	protected static int Loaded() { return int.Parse(Ammo.Split('/')[0]); }

	// Next weapon, and waits out the hide and draw clips.
	protected static void NextWeapon(int times = 1)
	{
		// From the knife, one step draws the pistol and two draw the rifle, which the weapon tests
		// rely on.
		for (int i = 0; i < times; i++) Do("click Weapons OnNextWeapon", "wait 1");
	}
}

public class MovingTests : PlayerTests
{
	[Fact]
	public void PlayerWalksRunsCrouchesJumpsAndLooks()
	{
		Mission();
		FPS_Control control = Player.GetComponent<FPS_Control>();
		Do("input Vertical 1", "wait 1");
		Assert.Equal(MoveStates.Walking, control._moveState);
		// After one second forward, the player must be between 2 and 4 units along z and a
		// concrete step must have been logged.
		Assert.InRange(Player.transform.position.z, 2f, 4f);
		Assert.Contains(Engine.lines, l => l.StartsWith("[sound] ConcreteStep"));

		Do("input Run 1", "wait 2");
		Assert.Equal(MoveStates.Running, control._moveState);
		// Running pulls the multiplier below 1.95, and three seconds after release it is back to 2
		// within two decimals.
		Assert.True(control.RunMultiplier() < 1.95f);
		Do("input Run 0", "input Vertical 0", "wait 3");
		Assert.Equal(2f, control.RunMultiplier(), 2);

		// Crouch toggles: the first press shrinks the collider to 1.2 and drops the camera under
		// 0.3, and the second press restores a height of 2.
		Press("Crouch");
		Do("wait 0.5");
		Assert.True(control.isCrouched);
		Assert.Equal(1.2f, Player.GetComponent<CapsuleCollider>().height);
		Assert.True(Obj("Main Camera").transform.localPosition.y < 0.3f);
		Press("Crouch");
		Do("wait 0.5");
		Assert.Equal(2f, Player.GetComponent<CapsuleCollider>().height);

		float ground = Player.transform.position.y;
		Press("Jump");
		Do("wait 0.1");
		Assert.True(Player.transform.position.y > ground + 0.2f);
		Do("wait 1");
		// The height taken before the jump is the landing target, and one second is enough to come
		// down to it.
		Assert.Equal(ground, Player.transform.position.y, 2);
		Assert.True(control.Grounded);

		Do("input \"Mouse X\" 1", "wait 0.5", "input \"Mouse X\" 0");
		// Half a second of full Mouse X yaws the body to 30 degrees, compared to the nearest
		// degree.
		Assert.Equal(30f, Player.transform.eulerAngles.y, 0);
	}

	static float Pitch()
	{
		// For a rotation about x alone the quaternion's x is sin(angle/2), so the pitch is
		// 2·asin(x) in degrees; an x of 0.5 gives 60. Looking up gives a negative value.
		return 2f * (float)System.Math.Asin(Obj("Main Camera").transform.localRotation.x) * Mathf.Rad2Deg;
	}

	[Fact]
	public void LookingUpStopsAtThePitchLimit()
	{
		Mission();
		Do("input \"Mouse Y\" 1", "wait 2", "input \"Mouse Y\" 0");
		Assert.Equal(-60f, Pitch(), 1);
		// Four seconds down crosses the whole range from the -60 limit, so the test checks that
		// both ends clamp.
		Do("input \"Mouse Y\" -1", "wait 4", "input \"Mouse Y\" 0");
		Assert.Equal(60f, Pitch(), 1);
	}

	[Fact]
	public void FootstepsFollowTheSurface()
	{
		Mission();
		Do("input Vertical -1", "wait 5");
		Assert.Contains(Engine.lines, l => l.StartsWith("[sound] MetalStep"));
		Assert.True(Obj("MetalFloor").GetComponent<AudioSource>().enabled);
		Do("input Vertical 1", "wait 5", "input Vertical 0");
		Assert.False(Obj("MetalFloor").GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void WalkingOffALedgeWithTheGroundCloseBelowHoldsBackTheFirstFall()
	{
		Mission();
		// A 4 by 0.4 by 3 box centred at height 0.2 makes a ledge with its top at 0.4, running
		// along z from 0 to 3; the player starts above it at z 1 and walks off its far edge.
		GameObject ledge = Build.Obj("Ledge");
		ledge.transform.position = new Vector3(0, 0.2f, 1.5f);
		Build.Add<BoxCollider>(ledge).size = new Vector3(4, 0.4f, 3);
		Player.transform.position = new Vector3(0, 1.45f, 1);
		Do("wait 0.5", "input Vertical 1");
		float top = Player.transform.position.y;
		// Steps in 0.03 second waits, at most 60 of them (1.8 seconds), until the player first
		// drops below the ledge height; one more step then catches the start of the fall, and the
		// downward speed must still be under 2.
		for (int i = 0; i < 60 && Player.transform.position.y > top - 0.001f; i++) Do("wait 0.03");
		Do("wait 0.03");
		Assert.True(Player.GetComponent<Rigidbody>().velocity.y > -2f);
	}
}

public class WeaponTests : PlayerTests
{
	static float Health(string enemy) { return Obj(enemy).GetComponent<CharacterDamage>().hitPoints; }

	[Fact]
	public void WeaponsFireByTheirModeAndHitTheTarget()
	{
		Mission();
		Assert.True(On("Weapons/Knife"));
		// The knife reaches only a target within its distance.
		Press("Fire1");
		Do("wait 0.7");
		Assert.Equal(100f, Health("Enemy1"));

		NextWeapon();
		Assert.True(On("Weapons/Pistol") && On("PistolIcon") && !On("KnifeIcon"));
		Assert.Equal("12/36", Ammo);
		Assert.Equal(new Color(1, 0, 0, 1), Obj("Cross").GetComponent<Image>().color);
		Do("input Fire1 1", "wait 1", "input Fire1 0");
		Assert.Equal("11/36", Ammo);
		// The pistol starts at 12 loaded and 36 in reserve, with a red crosshair on Enemy1; a full
		// second of held trigger spends one round and takes 35 hit points, from 100 to 65.
		Assert.Equal(65f, Health("Enemy1"));
	}

	[Fact]
	public void BurstShotgunAndAutomaticSpendTheirOwnRounds()
	{
		Mission();
		// Back from the knife to the SMG, the shotgun, then the rifle.
		Do("click Weapons OnPreviousWeapon", "wait 1");
		Press("Fire1");
		Do("wait 0.5");
		Assert.Equal("17/60", Ammo);

		Do("click Weapons OnPreviousWeapon", "wait 1");
		Press("Fire1");
		Assert.Equal("5/24", Ammo);
		Assert.True(On("Circle") && !On("Cross"));

		Do("click Weapons OnPreviousWeapon", "wait 1");
		Do("input Fire1 1", "wait 0.55", "input Fire1 0");
		// From 30 rounds, 0.55 seconds of held rifle fire spends 3 to 6 of them, and Enemy1 is
		// expected gone.
		Assert.InRange(Loaded(), 24, 27);
		Assert.Null(Obj("Enemy1"));
	}

	[Fact]
	public void CrosshairTurnsWhiteAwayFromTargetsAndTheSideTargetTakesTheShots()
	{
		Mission();
		NextWeapon(2);
		Do("input \"Mouse X\" -1", "wait 0.5", "input \"Mouse X\" 0", "wait 0.1");
		Assert.Equal(new Color(1, 1, 1, 1), Obj("Cross").GetComponent<Image>().color);
		// After half a second to the left turns the cross white, a full second to the right swings
		// past the start to the side target, whose 1000 hit points must drop.
		Do("input \"Mouse X\" 1", "wait 1", "input \"Mouse X\" 0", "wait 0.1");
		Do("input Fire1 1", "wait 0.3", "input Fire1 0");
		Assert.True(Obj("ShootingTarget").GetComponent<CharacterDamage>().hitPoints < 1000f);
	}

	[Fact]
	public void ReloadsRefillFromTheReserveInBothStyles()
	{
		Mission();
		NextWeapon(2);
		Do("input Fire1 1", "wait 0.6", "input Fire1 0", "wait 0.1");
		// Counts the rounds spent from the rifle's 30; the reload fills the magazine and takes
		// exactly that many from the 120 reserve, so 5 fired gives "30/115".
		int fired = 30 - Loaded();
		Assert.True(fired > 2);
		Press("Reload");
		Do("wait 1.6");
		Assert.Equal("30/" + (120 - fired), Ammo);

		// Shotgun: one shell a half second, the first after the start clip; a second press during
		// the reload starts no second one.
		NextWeapon();
		for (int i = 0; i < 3 && Ammo != "3/24"; i++) { Press("Fire1"); Do("wait 1"); }
		Assert.Equal("3/24", Ammo);
		Press("Reload");
		Do("wait 0.1");
		Press("Reload");
		Do("wait 0.55");
		// Loaded plus reserve stays at 27 throughout: 3/24 becomes 4/23 after the start clip and
		// the first shell, then 6/21.
		Assert.Equal("4/23", Ammo);
		Do("wait 2.5");
		Assert.Equal("6/21", Ammo);
	}

	[Fact]
	public void EmptyWeaponStopsFiringAndShortReserveEmptiesIntoTheMagazine()
	{
		Mission();
		NextWeapon();
		for (int i = 0; i < 5; i++) { Press("Fire1"); Do("wait 0.2"); }
		Press("Reload");
		Do("wait 1.6");
		// Five shots leave 7/36, and the reload takes 5 from the reserve, giving 12/31.
		Assert.Equal("12/31", Ammo);
		// The trigger on an empty magazine reloads, the last time what the reserve holds.
		for (int i = 0; i < 60 && Ammo != "0/7"; i++) { Press("Fire1"); Do("wait 0.2"); }
		// The 31 in reserve allow two full reloads, 12/19 and then 12/7, before the magazine
		// empties at 0/7; the loop is capped at 60 presses.
		Assert.Equal("0/7", Ammo);
		Press("Fire1");
		Do("wait 2.1");
		Assert.Equal("7/0", Ammo);
		// With no reserve a reload press does nothing, and fire goes on.
		Press("Reload");
		Press("Fire1");
		Assert.Equal("6/0", Ammo);
		for (int i = 0; i < 7; i++) { Press("Fire1"); Do("wait 0.2"); }
		Assert.Equal("0/0", Ammo);
		Assert.Contains("[sound] DryGun (weaponNearSource)", Engine.lines);
	}

	[Fact]
	public void AimingZoomsAndShowsTheScopeAndWeaponsCycleBothWays()
	{
		Mission();
		NextWeapon(2);
		Press("Aim");
		Do("wait 0.5");
		Assert.True(On("ScopeCrossHair") && On("ScopeCamera"));
		Assert.True(Obj("Main Camera").GetComponent<Camera>().fieldOfView < 35f);
		Assert.False(On("CrossHairLines"));
		Press("Aim");
		Do("wait 0.5");
		Assert.False(On("ScopeCrossHair"));
		Assert.True(Obj("Main Camera").GetComponent<Camera>().fieldOfView > 45f);

		// Back from the first weapon wraps to the last.
		Do("click Weapons OnPreviousWeapon", "wait 1", "click Weapons OnPreviousWeapon", "wait 1", "click Weapons OnPreviousWeapon", "wait 1");
		// Starting from the rifle, three steps back pass the pistol and the knife and wrap to the
		// SMG; one step forward wraps back to the knife.
		Assert.True(On("Weapons/SMG") && On("SMGIcon") && !On("Weapons/Knife"));
		Do("click Weapons OnNextWeapon", "wait 1");
		Assert.True(On("Weapons/Knife") && On("KnifeIcon"));
	}

	[Fact]
	public void WeaponWaitsOutItsDrawClipAndKeepsALatchedShot()
	{
		Mission();
		Do("click Weapons OnNextWeapon", "wait 0.45");
		// Pressed while the knife hides and the pistol draws: kept, and fired once it is ready.
		Press("Fire1");
		Assert.Equal("12/36", Ammo);
		Do("wait 0.5");
		// The press lands 0.45 seconds into the swap, so the ammo still reads 12/36 right after
		// it; half a second later the kept shot has spent one round.
		Assert.Equal("11/36", Ammo);
	}

	[Fact]
	public void SpreadGrowsWhileFiringFromTheHip()
	{
		Mission();
		NextWeapon(2);
		Do("wait 1");
		// After the rifle has settled for a second, the top line's height is the resting spread;
		// half a second of hip fire must lift it by more than 5.
		float still = Obj("Line_top").transform.localPosition.y;
		Do("input Fire1 1", "wait 0.5");
		Assert.True(Obj("Line_top").transform.localPosition.y > still + 5f);
		Do("input Fire1 0");
	}

	[Fact]
	public void RecoilClimbsWhileFiringAndEasesBackAfter()
	{
		Mission();
		NextWeapon(2);
		Build.Set(Obj("Rifle").GetComponent<FPSWeapon>(), "_limitUpWardRecoil", true);
		Do("input Fire1 1", "wait 0.3");
		// The root's quaternion x goes negative as the view climbs: below -0.006 during fire,
		// still below -0.001 0.1 seconds after release, and above -0.0005 half a second later.
		Assert.True(Obj("PlayerRoot").transform.localRotation.x < -0.006f);
		Do("input Fire1 0", "wait 0.1");
		Assert.True(Obj("PlayerRoot").transform.localRotation.x < -0.001f);
		Do("wait 0.5");
		Assert.True(Obj("PlayerRoot").transform.localRotation.x > -0.0005f);
	}
}

public class HealthTests : PlayerTests
{
	[Fact]
	public void HitsShortenTheBarAndDeathEndsPlay()
	{
		Mission();
		Do("input Vertical 1", "wait 2", "input Vertical 0");
		// Waits up to ten seconds, half a second at a time, for the bar to leave full scale; the
		// first hit must halve it.
		for (int i = 0; i < 20 && Obj("HealthBarFG").transform.localScale.x == 1f; i++) Do("wait 0.5");
		Assert.Equal(0.5f, Obj("HealthBarFG").transform.localScale.x);
		Assert.NotNull(Obj("PainFade(Clone)"));
		Assert.Contains(Engine.lines, l => l.StartsWith("[sound] PlayerHit"));
		for (int i = 0; i < 20 && !GameController_TLC.isPlayerHealthEnded; i++) Do("wait 0.5");
		Assert.True(GameController_TLC.isPlayerHealthEnded);
		Assert.Equal(0f, Obj("HealthBarFG").transform.localScale.x);
		Assert.True(On("DeathCamera"));
		Assert.False(On("Weapons") || On("GamePlayCanvas"));
	}

	[Fact]
	public void AHitTurnsTheCameraByItsFullAmount()
	{
		Mission();
		Do("click \"!!!FPS Player\" ApplyDemage 10");
		float most = 0;
		for (int i = 0; i < 9; i++)
		{
			Do("wait 0.03");
			// The turn is brief, so the loop keeps the most negative x over nine 0.03 second
			// samples, starting from 0.
			most = System.Math.Min(most, Obj("CameraHit").transform.localRotation.x);
		}
		Assert.True(most < -0.007f);
	}

	[Fact]
	public void OverkillLeavesTheBarAtZero()
	{
		Mission(4);
		Do("input Vertical 1", "wait 2", "input Vertical 0");
		for (int i = 0; i < 20 && !GameController_TLC.isPlayerHealthEnded; i++) Do("wait 0.5");
		// After a death in mission 4, the bar must read exactly 0.
		Assert.Equal(0f, Obj("HealthBarFG").transform.localScale.x);
	}
}
