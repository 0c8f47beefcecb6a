// Set-up of the older missions, Level1..Level9: the sniper's post, the GameController, the
// sniper controls and the enemies, vehicles and effects around it; Level9 holds the prisoner.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// Names both the object and its sound after name, with 2f passed to AddSound. The sound starts
	/// off unless enabled is true, and of the calls in this file only LowHealthSound passes true.
	/// Wind, Birds, Siren, HeliFire, CinematicSound and the mission lines therefore all start
	/// silent.
	/// </summary>
	static GameObject Sound(string name, GameObject parent = null, bool enabled = false)
	{
		GameObject g = Obj(name, parent);
		AddSound(g, name, 2f).enabled = enabled;
		return g;
	}

	/// <summary>
	/// Builds the parts every old level shares, then adds extras by number: 3 adds the helicopter
	/// escape, 5 the rocket, 9 the prisoner (through OldEnemies) and 1 the reusable props in
	/// Surroundings. Levels 2, 4, 6, 7 and 8 get only the shared set-up. Several objects made here
	/// are found again by name later, so the order of steps matters.
	/// </summary>
	static void OldLevel(int number)
	{
		GameObject terrain = Box("Terrain", new Vector3(0, -0.5f, 0), new Vector3(400, 1, 400));
		Add<Terrain>(Obj("TerrainSurface"));

		GameObject canvas = UI("GamePlayCanvas");
		GameObject healthBar = UI("HealthBar", canvas);
		TextObj("HealthText", canvas);
		Add<Slider>(UI("Slider", canvas));
		TextObj("ZoomValueText", canvas);
		GameObject leftGlow = UI("LeftGlow", canvas), rightGlow = UI("RightGlow", canvas);
		GameObject leftArrow = UI("LeftArrow", canvas), rightArrow = UI("RightArrow", canvas);
		TextObj("EnemiesCounter", canvas);
		TextObj("BulletsCounter", canvas);
		GameObject blood = UI("OnScreenBloodEffect", canvas);
		GameObject tankBlood = UI("OnScreenBloodEffectTank", canvas);
		// The tank overlay starts with color (0.6, 0, 0, 0), so alpha 0 makes it fully
		// transparent. OnscreenBlood is also disabled, so nothing shows until the overlay's alpha
		// is raised.
		OnscreenBlood ob = Add<OnscreenBlood>(tankBlood);
		ob.bloodOverlay = Add<Image>(tankBlood);
		ob.bloodOverlay.color = new Color(0.6f, 0, 0, 0);
		ob.enabled = false;

		// Created inactive, and the pause, mission-complete and mission-failed menus are made
		// under it below, so none of them shows while it stays off.
		GameObject dialog = UI("DialogueCanvas", null, false);
		Sound("LowHealthSound", null, true);
		Sound("MissionCongratsLine");
		Sound("MissionCompleteSound");
		Sound("PlayerMovementSound");
		GameObject action = Obj("AS_ActionCamera");
		Add<Camera>(action).enabled = false;
		Add<AudioListener>(action);

		// The kinematic Rigidbody means forces and gravity do not move the player. It starts at
		// (0, 1, 0), the same spot as CentrePost, with LeftPost and RightPost 3 units to either
		// side on x.
		GameObject player = Obj("Player");
		player.tag = "Player";
		player.transform.position = new Vector3(0, 1, 0);
		Add<Rigidbody>(player).isKinematic = true;
		Add<CapsuleCollider>(player);
		Add<FPSInputController>(player);
		Add<GunHanddle>(player);
		movment move = Add<movment>(player);
		move.Ltarget = Obj("LeftPost");
		move.Rtarget = Obj("RightPost");
		move.Ctarget = Obj("CentrePost");
		move.Ltarget.transform.position = new Vector3(-3, 1, 0);
		move.Rtarget.transform.position = new Vector3(3, 1, 0);
		move.Ctarget.transform.position = new Vector3(0, 1, 0);
		move.leftGlow = leftGlow;
		move.RightGlow = rightGlow;
		move.leftArrow = leftArrow;
		move.RightArrow = rightArrow;
		// SniperView is created inactive under the player, so the M24 and the eleven guns placed
		// under it stay hidden until the view is turned on. CamRotate on the action camera follows
		// the player itself, not this view.
		GameObject view = Obj("SniperView", player, false);
		Add<Gun>(Obj("M24_Gun", view));
		Add<CamRotate>(action).target = player.transform;

		// The controller's object is created inactive, so GameController's Awake and OnEnable have
		// not run while the fields below are filled in.
		GameObject gc = Obj("GameController", null, false);
		Add<AudioSource>(gc);
		GameController c = Add<GameController>(gc);
		c.buttonClick = Clip("ButtonClick", 0.2f);
		GameObject guns = Obj("Guns", view);
		// Exactly 11 entries, Gun0 to Gun10, each inactive under Guns inside SniperView.
		c.allGuns = new GameObject[11];
		for (int i = 0; i < 11; i++) c.allGuns[i] = Obj("Gun" + i, guns, false);
		c.GamePlayCanvas = canvas;
		c.DialogueCanvas = dialog;
		c.PauseMenu = UI("PauseMenu", dialog, false);
		c.MissionCompleteMenu = UI("MissionCompleteMenu", dialog, false);
		c.MissionFailedMenu = UI("MissionFailedMenu", dialog, false);
		// The field names are built from the list, so score gives MC_scoreText from the child
		// MC_score of the complete menu and Mfailed_scoreText from Mfailed_score of the failed
		// menu. The failed list has no bonusCoins.
		foreach (string t in new[] { "enemyKilled", "score", "rewardedCoins", "totalCoins", "bonusCoins" })
			Set(c, "MC_" + t + "Text", TextObj("MC_" + t, c.MissionCompleteMenu).gameObject);
		foreach (string t in new[] { "enemyKilled", "score", "rewardedCoins", "totalCoins" })
			Set(c, "Mfailed_" + t + "Text", TextObj("Mfailed_" + t, c.MissionFailedMenu).gameObject);
		// Index 0 is Wind: Briefing hands envSoundsGO[0] to the binocular scripts, and
		// Surroundings finds the same object by the name Wind.
		c.envSoundsGO = new[] { Sound("Wind"), Sound("Birds") };
		c.deathCamera = Obj("DeathCamera", null, false);
		c.heliShowingCamera = Obj("HeliShowingCamera", null, false);
		c.PrisonerShowingCamera = Obj("PrisonerShowingCamera", null, false);
		c.PrisonerShowingCameraMC = Obj("PrisonerShowingCameraMC", null, false);
		// One decreaser for the whole level: every Soldier copies this reference, and Surroundings
		// finds it again by the name HealthDecreaser for startDecreasingHealth.
		c.healthDecreaserGO = Decreaser("HealthDecreaser", healthBar);
		c.ArmourBarBG = UI("ArmourBarBG", canvas, false);
		c.ArmourBarFG = UI("ArmourBarFG", canvas, false);
		c.noOfKits = TextObj("HealthKits", canvas).gameObject;
		c.healthIncreaserBtn = UI("HealthKitBtn", canvas, false);
		// The Animator is enabled although the button itself is created inactive.
		Add<Animator>(c.healthIncreaserBtn).enabled = true;
		Add<Image>(c.healthIncreaserBtn);
		c.MC_lightsEffects = Obj("MissionCompleteLights", null, false);
		c.cinematicSound = Sound("CinematicSound");
		c.Mfailed_spray = UI("FailedSpray", null, false);
		c.PrisonerKilledText = UI("PrisonerKilledText", canvas, false);
		// TextObj returns the text component, so its gameObject is taken in order to hide the
		// prompt at start.
		c.breakLockText = TextObj("BreakLockText", canvas).gameObject;
		c.breakLockText.SetActive(false);

		GameObject imp = Obj("ImpFunctions", null, false);
		Add<ImpFunctions>(imp).armourHealthText = TextObj("ArmourText", canvas).gameObject;

		if (number == 3) HeliEscape();
		if (number == 5) Rocket();
		// Briefing reads c.envSoundsGO and OldEnemies reads c.healthDecreaserGO, so both run after
		// the controller is filled in. OldEnemies runs before Surroundings, which looks up
		// Patroller by name for the dog's target, along with HealthDecreaser, Wind and HealthBar
		// made above.
		Briefing(c, imp, canvas, view, action);
		OldEnemies(number, c);
		Surroundings(number, player);
	}

	// Drains the health bar while it is on.
	static GameObject Decreaser(string name, GameObject healthBar)
	{
		GameObject d = Obj(name, null, false);
		// HealthDecreaser gets the bar's RectTransform. Surroundings makes HeliHealthDecreaser on
		// the same HealthBar, so two decreasers work on one bar.
		Add<HealthDecreaser>(d).healthBar = healthBar.GetComponent<RectTransform>();
		return d;
	}

	// Level3: a soldier runs to the helicopter, which starts, climbs and flies off along its path;
	// its reaching point 1 fails the mission.
	static void HeliEscape()
	{
		GameObject heli = Obj("Heli");
		heli.transform.position = new Vector3(-30, 0, 60);
		Add<Rigidbody>(heli).isKinematic = true;
		AddSound(heli, "HeliEngine", 3f);
		GameObject rotor = Obj("Rotor", heli);
		StartHeli start = Add<StartHeli>(rotor);
		start.enabled = false;
		start.topFan = Obj("TopFan", rotor);
		start.backFan = Obj("BackFan", rotor);
		start.speedTopFan = 20f;
		start.speedBackFan = 20f;
		FlyHeliAtPath fly = Add<FlyHeliAtPath>(heli);
		fly.enabled = false;
		fly.heliMovmentSpeed = 10f;
		fly.BaseCommanderInfo = UI("BaseCommanderInfo", null, false);
		// The helicopter stands at (-30, 0, 60). HeliPoint1 is 10 units straight above it,
		// HeliPoint2 is 40 units further along z, and HeliPoint3 is at z 2000, so the path is a
		// climb and then a long straight run along z.
		fly.targetPoints = new[] { Obj("HeliPoint1"), Box("HeliPoint2", new Vector3(-30, 10, 100), new Vector3(4, 4, 4)), Obj("HeliPoint3") };
		fly.targetPoints[0].transform.position = new Vector3(-30, 10, 60);
		// The tag must match HelIForwardPoint exactly, odd capitals included, wherever it is
		// compared.
		fly.targetPoints[1].tag = "HelIForwardPoint";
		fly.targetPoints[2].transform.position = new Vector3(-30, 10, 2000);

		GameObject soldier = Obj("HeliSoldier");
		soldier.transform.position = new Vector3(-5, 0, 50);
		hoMove run = Add<hoMove>(soldier);
		run.speed = 3f;
		// The soldier starts at (-5, 0, 50), and its path ends at (-30, 0, 60), the helicopter's
		// own position, at speed 3.
		run.pathContainer = Path("HeliSoldierPath", new Vector3(-15, 0, 55), new Vector3(-30, 0, 60)).GetComponent<PathManager>();
		// StartHeli and FlyHeliAtPath both start disabled, and both fans are set to 20.
		// SoldierReachHeli gets the soldier, the helicopter and the rotor that holds StartHeli.
		SoldierReachHeli reach = Add<SoldierReachHeli>(heli);
		reach.heliSoldier = soldier;
		reach.Heli = heli;
		reach.rotator = rotor;
	}

	// The binocular view over the area, then the first-time help.
	static void Briefing(GameController c, GameObject imp, GameObject canvas, GameObject view, GameObject action)
	{
		// The help object is created inactive and handed to FirstTimeChecker as checker, while its
		// background hangs under the gameplay canvas.
		GameObject help = Obj("GamePlayHelp", null, false);
		GamePlayHelp h = Add<GamePlayHelp>(help);
		h.actionCamera = action;
		h.helpBG = UI("HelpBG", canvas, false);
		GameObject checker = Obj("FirstTimeChecker", null, false);
		Add<FirstTimeChecker>(checker).checker = help;

		GameObject binocularCanvas = UI("BinocularCanvas");
		GameObject skip = UI("SkipBtn", binocularCanvas);
		GameObject camera = Obj("BinocularCamera", null, false);
		Add<Camera>(camera);
		// The loop gives both behaviours every reference, each under two names: view as player and
		// GOplayer, canvas as canvas and GOMaincanvas, and Wind as EnvSoundsGO1 and envSoundGO1.
		MonoBehaviour[] both = { Add<BinocularCameraScript>(camera), Add<BinocAnimSkipBtn>(skip) };
		GameObject music = SoundObj("BinocularMusic"), typing = SoundObj("BinocularTyping", null, true);
		foreach (MonoBehaviour b in both)
		{
			Set(b, "player", view);
			Set(b, "GOplayer", view);
			Set(b, "canvas", canvas);
			Set(b, "GOMaincanvas", canvas);
			Set(b, "BinocularCanvas", binocularCanvas);
			Set(b, "EnvSoundsGO1", c.envSoundsGO[0]);
			Set(b, "envSoundGO1", c.envSoundsGO[0]);
			Set(b, "AnimBGSound", music);
			Set(b, "typingSoundGO", typing);
			Set(b, "GOimpFunctions", imp);
			Set(b, "GOgameController", c.gameObject);
			Set(b, "firstTimeCheckerGO", checker);
		}
		// The camera was created inactive and is only turned on once both scripts hold their
		// references.
		camera.SetActive(true);
	}

	/// <summary>
	/// Each soldier is tagged EnemyRoot on layer 9, patrols between two posts 5 units either side
	/// on x with delays of 1 to 2, and fires from a point 6 units toward -z. For Patroller at (10,
	/// 1, 50), the posts are (5, 1, 50) and (15, 1, 50) and the fire point is (10, 1, 44). Helper
	/// objects carry the soldier's name as a prefix, so each soldier's are distinct.
	/// </summary>
	static GameObject Soldier(string name, Vector3 position, GameController c, GameObject deadBody)
	{
		GameObject e = Obj(name);
		e.transform.position = position;
		e.tag = "EnemyRoot";
		e.layer = 9;
		Add<CapsuleCollider>(e);
		Add<NavMeshAgent>(e);
		Add<AudioSource>(e);
		Animation a = Add<Animation>(e);
		Add<CharacterDamage>(e).deadReplacement = deadBody;
		EnemypetrolAI p = Add<EnemypetrolAI>(e);
		p.walkAnim = AnimClip(a, "Walk", 1f, WrapMode.Loop);
		p.runAnim = AnimClip(a, "Run", 0.8f, WrapMode.Loop);
		p.fireAnim = AnimClip(a, "Fire", 0.5f, WrapMode.Loop);
		p.StaticAnimations = new[] { AnimClip(a, "LookAround", 2f), AnimClip(a, "Smoke", 3f) };
		// HitFromFront is added to the Animation but kept in no field, so it can only be reached
		// by name.
		AnimClip(a, "HitFromFront", 0.5f);
		p.myFireEffect = Obj("MuzzleFlash", e, false);
		p.firePos = Obj(name + "FirePos");
		p.firePos.transform.position = position + new Vector3(0, 0, -6);
		p.fireSound = Clip("SniperFire", 0.4f);
		p.healthDecreaserGO = c.healthDecreaserGO;
		p.patrolPointLeastDelay = 1;
		p.patrolPointMostDelay = 2;
		p.AllDestinations = new[] { Obj(name + "Post1").transform, Obj(name + "Post2").transform };
		p.AllDestinations[0].position = position + new Vector3(-5, 0, 0);
		p.AllDestinations[1].position = position + new Vector3(5, 0, 0);
		return e;
	}

	static void OldEnemies(int number, GameController c)
	{
		// One dead-soldier prefab serves every soldier as deadReplacement and picks from two death
		// clips. The spawner prefab pairs that body with the blood burst and is used by the Runner
		// only.
		GameObject dead = Engine.Prefab(Obj("DeadSoldier"));
		Add<AudioSource>(dead).enabled = false;
		Animation falls = Add<Animation>(dead);
		Add<RandomDeathAnims>(dead).deathAnims = new[] { AnimClip(falls, "DieBack", 1f), AnimClip(falls, "DieSide", 1.2f) };
		GameObject spawner = Engine.Prefab(Obj("DeadSoldierSpawner"));
		ChildEnemyDeathCode child = Add<ChildEnemyDeathCode>(spawner);
		child.DeadBodyReplacement = dead;
		child.bloodPrefab = Engine.Prefab(Obj("BloodBurst"));

		Soldier("Sniper1", new Vector3(0, 1, 40), c, dead).GetComponent<EnemypetrolAI>().isStaticEnemy = true;
		Soldier("Patroller", new Vector3(10, 1, 50), c, dead);
		GameObject sitStand = Soldier("SitStandEnemy", new Vector3(-10, 1, 50), c, dead);
		sitStand.GetComponent<EnemypetrolAI>().isSitStandEnemy = true;
		// The squat clip goes on the same Animation that holds the patrol clips.
		sitStand.GetComponent<EnemypetrolAI>().mp40LookingAroundSquat = AnimClip(sitStand.GetComponent<Animation>(), "mp40LookingAroundSquat", 4f);

		GameObject lookout = Soldier("Lookout", new Vector3(20, 1, 60), c, dead);
		lookout.GetComponent<EnemypetrolAI>().patrolPointDist = 0.1f;
		Animation la = lookout.GetComponent<Animation>();
		SpecificGameOverCondition s = Add<SpecificGameOverCondition>(lookout);
		s.casualWalk = AnimClip(la, "CasualWalk", 1f, WrapMode.Loop);
		s.warning = AnimClip(la, "Warning", 1.5f);
		s.lookAround = AnimClip(la, "LookAroundLong", 3f);
		// SeePlayerPoint sits at (15, 1, 50), which is 5 units toward -x and 10 toward -z from the
		// Lookout's start at (20, 1, 60).
		Obj("SeePlayerPoint").transform.position = new Vector3(15, 1, 50);

		GameObject runner = Soldier("Runner", new Vector3(-20, 1, 45), c, dead);
		// The mobile AI starts disabled beside the patrol AI and reuses the patrol AI's own clips,
		// so both play the same clip objects. The two covers at z 35 are 10 units nearer the
		// player than the Runner's start at z 45.
		MobileAttackEnemyAI m = Add<MobileAttackEnemyAI>(runner);
		m.enabled = false;
		m.attackPoints = new[] { Obj("RunnerCover1"), Obj("RunnerCover2") };
		m.attackPoints[0].transform.position = new Vector3(-15, 1, 35);
		m.attackPoints[1].transform.position = new Vector3(-10, 1, 35);
		m.AttackAnimations = new[] { runner.GetComponent<EnemypetrolAI>().fireAnim };
		m.runAnim = runner.GetComponent<EnemypetrolAI>().runAnim;
		m.walkAnim = runner.GetComponent<EnemypetrolAI>().walkAnim;
		m.fireAnim = runner.GetComponent<EnemypetrolAI>().fireAnim;
		m.AttackPointLeastDelay = 1;
		m.AttackPointMostDelay = 3;
		m.fireSound = Clip("RunnerFire", 0.4f);
		// Runner/MuzzleFlash is the flash that Soldier created as the runner's child, so this
		// lookup depends on the name Runner passed above.
		m.myFireEffect = Engine.Named("Runner/MuzzleFlash");
		Add<EnemyAISwitcher>(runner).OnlyOneTimeSwitchAI = true;
		// The Runner alone dies into the spawner instead of the plain body, and
		// child.enemyToBeDestroyed points back at it.
		runner.GetComponent<CharacterDamage>().deadReplacement = spawner;
		child.enemyToBeDestroyed = runner;

		GameObject leader = Soldier("Leader", new Vector3(0, 1, 70), c, dead);
		// The leader's patrol AI is switched off here. The timers hold 3 and 2, the same numbers
		// given to the Address and Point clips, index for index.
		leader.GetComponent<EnemypetrolAI>().enabled = false;
		LeaderAddressing l = Add<LeaderAddressing>(leader);
		l.lookDirection = Obj("Troops");
		l.lookDirection.transform.position = new Vector3(0, 1, 80);
		l.Anims = new[] { AnimClip(leader.GetComponent<Animation>(), "Address", 3f), AnimClip(leader.GetComponent<Animation>(), "Point", 2f) };
		l.timers = new[] { 3, 2 };
		Add<LeaderAddressSwitcher>(leader).destination = Obj("LeaderStage");
		// LeaderStage, made on the line above, is found by name and moved to (0, 1, 70), the
		// leader's own start.
		Engine.Named("LeaderStage").transform.position = new Vector3(0, 1, 70);

		GameObject reserve = Soldier("Reserve", new Vector3(5, 1, 90), c, dead);
		reserve.GetComponent<EnemypetrolAI>().enabled = false;
		NewEnemyActivator n = Add<NewEnemyActivator>(Obj("NewEnemyActivator"));
		n.activationAfterDeath = true;
		// The two arrays line up by index: Sniper1 goes with reserve, whose patrol AI starts
		// disabled, and Patroller goes with null.
		n.enemyToBeReplaced = new[] { Engine.Named("Sniper1"), Engine.Named("Patroller") };
		n.replaceWithEnemy = new[] { reserve, null };

		// Only level 9 gets the prisoner, and it is added after all the soldiers exist.
		if (number == 9) Prisoner();
	}

	// A rocket from the tank, flying at the player.
	static void Rocket()
	{
		// The rocket starts 100 units down z from the player's (0, 1, 0), with a kinematic body
		// and a sphere collider of radius 0.2.
		GameObject rocket = Obj("Rocket");
		rocket.transform.position = new Vector3(0, 1, 100);
		Add<Rigidbody>(rocket).isKinematic = true;
		Add<SphereCollider>(rocket).radius = 0.2f;
		Add<RocketPropeller>(rocket);
		RocketHitDetection r = Add<RocketHitDetection>(rocket);
		r.explosionPrefab = Engine.Prefab(Obj("RocketExplosion"));
		r.explosionSound = Clip("Explosion", 1f);
	}

	static void Prisoner()
	{
		GameObject door = Obj("PrisonDoor");
		// DoorOpening is added to the door's Animation but kept in no field; PrisonerAI gets the
		// door object itself below.
		AnimClip(Add<Animation>(door), "DoorOpening", 1f);
		GameObject p = Obj("Prisoner");
		p.transform.position = new Vector3(-30, 1, 20);
		Add<NavMeshAgent>(p);
		Animation a = Add<Animation>(p);
		AnimClip(a, "maleWalk", 1f, WrapMode.Loop);
		PrisonerAI ai = Add<PrisonerAI>(p);
		ai.runInside = AnimClip(a, "RunInside", 0.8f, WrapMode.Loop);
		ai.afraidAnims = new[] { AnimClip(a, "Afraid", 2f, WrapMode.Loop) };
		ai.patrolPointsInsidePrison = new[] { Obj("CellCorner1"), Obj("CellCorner2") };
		// The prisoner starts on CellCorner1 at (-30, 1, 20). CellCorner2 is 3 units toward -x and
		// 2 toward +z, and the safe point lies at (-20, 1, 10).
		ai.patrolPointsInsidePrison[0].transform.position = new Vector3(-30, 1, 20);
		ai.patrolPointsInsidePrison[1].transform.position = new Vector3(-33, 1, 22);
		ai.AfterMissionCompletePoint = Obj("PrisonerSafePoint");
		ai.AfterMissionCompletePoint.transform.position = new Vector3(-20, 1, 10);
		ai.door = door;
		// The lock object is created inactive with PrisonLock already on it.
		ai.lockGO = Obj("PrisonLock", null, false);
		Add<PrisonLock>(ai.lockGO);
	}

	// The dog, the helicopter, the vehicles, the rockets and the sounds and effects around the post.
	static void Surroundings(int number, GameObject player)
	{
		// The dog starts at (12, 0.5, 48), 2 units off Patroller's start on both x and z, and
		// Patroller becomes its target. Its hoMove starts disabled with a path from (5, 0.5, 20)
		// to (1, 0.5, 3), which ends near the player's post at (0, 1, 0).
		GameObject dog = Obj("Dog");
		dog.transform.position = new Vector3(12, 0.5f, 48);
		NavMeshAgent dogAgent = Add<NavMeshAgent>(dog);
		dogAgent.stoppingDistance = 0.2f;
		Add<AudioSource>(dog);
		Animation da = Add<Animation>(dog);
		hoMove dogRun = Add<hoMove>(dog);
		dogRun.enabled = false;
		dogRun.speed = 6f;
		dogRun.pathContainer = Path("DogAttackPath", new Vector3(5, 0.5f, 20), new Vector3(1, 0.5f, 3)).GetComponent<PathManager>();
		DogFollowAI d = Add<DogFollowAI>(dog);
		d.target = Engine.Named("Patroller");
		d.attackPathStart = Obj("DogAttackStart");
		d.attackPathStart.transform.position = new Vector3(8, 0.5f, 30);
		d.walkAnim = AnimClip(da, "DogWalk", 1f, WrapMode.Loop);
		d.idleAnim = AnimClip(da, "DogIdle", 1f, WrapMode.Loop);
		d.attakAnim = AnimClip(da, "DogAttack", 1f);
		d.runAnim = AnimClip(da, "DogRun", 0.6f, WrapMode.Loop);
		d.barkAnim = AnimClip(da, "DogBark", 1f);
		d.dogBark = Clip("DogBark", 1f);
		d.dogAttackSound = Clip("DogAttack", 1f);
		d.playerSniper = player;

		GameObject heli = Obj("EnemyHeli");
		heli.transform.position = new Vector3(-50, 15, 100);
		Add<AudioSource>(heli).enabled = false;
		// This hoMove gets no path here; the two PathManagers go to EnemyHeliAI instead, one
		// ending at each target. The targets sit at x -10 and 10, z 30, at the helicopter's height
		// of 15.
		hoMove fly = Add<hoMove>(heli);
		fly.enabled = false;
		fly.speed = 5f;
		EnemyHeliAI h = Add<EnemyHeliAI>(heli);
		h.target1 = Obj("HeliTarget1");
		h.target1.transform.position = new Vector3(-10, 15, 30);
		h.target2 = Obj("HeliTarget2");
		h.target2.transform.position = new Vector3(10, 15, 30);
		h.pathcon1 = Path("HeliPath1", new Vector3(-30, 15, 60), h.target1.transform.position).GetComponent<PathManager>();
		h.pathcon2 = Path("HeliPath2", new Vector3(-20, 15, 60), h.target2.transform.position).GetComponent<PathManager>();
		h.fireEffect1 = Obj("HeliGun1", heli, false);
		h.fireEffect2 = Obj("HeliGun2", heli, false);
		h.fireEffect3 = Obj("HeliGun3", heli, false);
		// This finds the HealthBar that OldLevel made, so it relies on the HUD being built first.
		h.healthDecreaser = Decreaser("HeliHealthDecreaser", Engine.Named("HealthBar"));
		h.fireSound = Sound("HeliFire");
		h.player = player;

		// The truck runs from (-40, 0, 30) to (40, 0, 30) at speed 4, carrying DrivingSoldier as
		// its child.
		GameObject truck = Obj("Truck");
		truck.tag = "HoMover";
		truck.transform.position = new Vector3(-40, 0, 30);
		hoMove drive = Add<hoMove>(truck);
		drive.speed = 4f;
		drive.pathContainer = Path("Road", new Vector3(40, 0, 30)).GetComponent<PathManager>();
		Obj("DrivingSoldier", truck);

		// HealthDecreaser is found by the name Decreaser gave it in OldLevel.
		startDecreasingHealth s = Add<startDecreasingHealth>(Obj("HealthDecreaseStarter"));
		s.decreaser = Engine.Named("HealthDecreaser");
		GameObject siren = Sound("Siren");
		Add<SirenSound>(siren).siren = Clip("Siren", 2f);
		Add<DecreaseMySound>(Engine.Named("Wind"));
		// The dust's sound sits on its own child, which only EffectSoundController turns on.
		GameObject dust = Obj("Dust");
		Add<DestroyMe>(dust).destroyTimer = 1f;
		GameObject dustSound = Obj("DustSound", dust);
		Add<AudioSource>(dustSound).enabled = false;
		Add<EffectSoundController>(dustSound);
		// Dust becomes a prefab only after DestroyMe and its sound child are on it. HideOutEffects
		// gets it as its only effect and DustSpot as its only position, with intervals of 2 to 4.
		Engine.Prefab(dust);
		PlayerHideOutEffects fx = Add<PlayerHideOutEffects>(Obj("HideOutEffects"));
		fx.AllEffects = new[] { dust };
		fx.effectPositions = new[] { Obj("DustSpot") };
		fx.minTimeInterval = 2f;
		fx.maxTimeInterval = 4f;

		// The pool starts at scale 0.1 with colour alpha 0, so it is invisible until that colour
		// changes.
		GameObject pool = Obj("BloodPool");
		pool.transform.position = new Vector3(2, 5, 10);
		pool.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		Add<Renderer>(pool).material.color = new Color(0.5f, 0, 0, 0);
		Add<BloodSpread>(pool);
		Add<size>(Obj("BloodDecal"));
		Add<Renderer>(Obj("Billboard"));
		// Billboard is made on the line above and found again by name.
		Add<LoadFromResouces>(Engine.Named("Billboard")).nameOfTexture = "Placeholder";
		if (number == 1) Add<ReusableAsset>(Obj("ReusableProps"));
		GameObject wreck = Obj("HeliWreck");
		Obj("commanche_propeller", wreck);
		Add<testing1>(Obj("WreckInspector")).deadBody = wreck.transform;
		// Only the z axis gets a speed, 90, so the windmill turns about z alone.
		Add<RotateAround>(Obj("WindMill")).rotationAxisSpeeds = new Vector3(0, 0, 90);
		Add<RotateMe>(Obj("Bird"));
		GameObject cloud = Obj("Cloud");
		cloud.transform.position = new Vector3(0, 50, 100);
		// The cloud at (0, 50, 100) gets the player's transform as Target.
		Add<Rotate>(cloud).Target = player.transform;
	}
}
