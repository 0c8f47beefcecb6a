// Set-up of the five missions, Level_TLC_1..Level_TLC_5: the player with its weapons, the
// gameplay UI, the briefing, the GameController, the enemies and each mission's own parts.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// ~4 clears only bit 2, so the mask holds every layer except layer 2, Unity's Ignore Raycast
	/// layer; footsteps, weapons and enemy sight all use it.
	/// </summary>
	const int AllButIgnoreRaycast = ~4;

	static GameObject Box(string name, Vector3 position, Vector3 size, GameObject parent = null)
	{
		GameObject g = Obj(name, parent);
		g.transform.position = position;
		// The collider's size is the box's size, centred on the object's position.
		Add<BoxCollider>(g).size = size;
		return g;
	}

	static AnimationClip AnimClip(Animation animation, string name, float length, WrapMode wrap = WrapMode.Default)
	{
		// The clip is added under its own name, so playing it by that name finds it; the returned
		// clip is what the caller stores.
		AnimationClip c = new AnimationClip(name, length) { wrapMode = wrap };
		animation.AddClip(c, name);
		return c;
	}

	/// <summary>
	/// The order of steps matters: Player needs the crosshair's FPSUI, GameController needs the
	/// player and looks up Weapons/Pistol and Joystick, MissionParts finds MenuCanvas and
	/// GamePlayCanvas and uses ArrowHead and finalDestination, and Helpers uses objects made by
	/// GameController and Briefing.
	/// </summary>
	static void Mission(int number)
	{
		// The Concrete and Metal tags match two of the surface names given to the footstep types
		// in Player.
		Box("Ground", new Vector3(0, -0.5f, 0), new Vector3(400, 1, 400)).tag = "Concrete";
		GameObject metal = Box("MetalFloor", new Vector3(0, -0.49f, -15), new Vector3(10, 1, 10));
		metal.tag = "Metal";
		AddSound(metal, "MetalCreak", 2f);
		Add<SoundTrigger>(metal);
		Add<OnStartInitializations>(Obj("OnStartInitializations"));

		// The crosshair is made into a prefab and instantiated, and the instance's FPSUI is the
		// one handed to the player and weapons.
		GameObject crossHair = (GameObject)Object.Instantiate(Engine.Prefab(CrossHair()), Vector3.zero, Quaternion.identity);
		FPSUI ui = crossHair.GetComponent<FPSUI>();

		GameObject canvas = UI("GamePlayCanvas");
		Text ammo = TextObj("AmmoText", canvas);
		GameObject player = Player(ui, ammo, canvas);

		ShootingTarget(new Vector3(6, 1, 10));
		GameController_TLC c = GameController(number, player, canvas, crossHair).GetComponent<GameController_TLC>();
		// GameController has already set totalEnemies to 4 from Enemies, so mission 4 ends with 4
		// + 6 = 10.
		c.totalEnemies += MissionParts(number, c, canvas);
		Helpers(c);
	}

	static GameObject CrossHair()
	{
		GameObject c = UI("Crosshair");
		FPSUI ui = Add<FPSUI>(c);
		// The lines object is the parent of the cross, circle and point, and the cross is the
		// parent of the four side lines.
		GameObject lines = UI("CrossHairLines", c);
		GameObject cross = UI("Cross", lines, false);
		Set(ui, "_crossHair", lines);
		Set(ui, "_cross", cross);
		GameObject circle = UI("Circle", lines, false), point = UI("Point", lines, false);
		Set(ui, "_circle", circle);
		Set(ui, "_point", point);
		string[] sides = { "_top", "_bottom", "_left", "_right" };
		foreach (string side in sides) Set(ui, side, UI("Line" + side, cross).transform);
		// The images come in the order cross, circle, point.
		Set(ui, "_crossHairImages", new[] { Add<Image>(cross), Add<Image>(circle), Add<Image>(point) });
		return c;
	}

	// A layer-9 target that takes the weapons' damage.
	static GameObject ShootingTarget(Vector3 position)
	{
		GameObject t = Box("ShootingTarget", position, new Vector3(1, 2, 1));
		t.layer = 9;
		// With 1000 hit points the target lasts through many hits.
		Add<CharacterDamage>(t).hitPoints = 1000f;
		return t;
	}

	static GameObject Player(FPSUI crossHair, Text ammo, GameObject canvas)
	{
		GameObject p = Obj("!!!FPS Player");
		p.tag = "Player";
		p.transform.position = new Vector3(0, 1, 0);
		Add<Rigidbody>(p).mass = 10f;
		Add<CapsuleCollider>(p);
		FPSInputManager input = Add<FPSInputManager>(p);
		FPS_Control control = Add<FPS_Control>(p);
		FPSMouseController mouse = Add<FPSMouseController>(p);
		FPSFootsteps footsteps = Add<FPSFootsteps>(p);
		FPSAudioManager audio = Add<FPSAudioManager>(p);
		FPSAnimations animations = Add<FPSAnimations>(p);
		CustomHealth health = Add<CustomHealth>(p);
		Obj("PlayerLegs", p).transform.localPosition = new Vector3(0, -0.9f, 0);

		// Each source sits on its own child named without the leading underscore, e.g.
		// footStepsAudioSource.
		foreach (string s in new[] { "_footStepsAudioSource", "_breathAudioSource", "_weaponNearSource", "_weaponFarSource", "_bulletHitSource" })
			Set(audio, s, Add<AudioSource>(Obj(s.Substring(1), p)));

		// Each object is a child of the one before, from PlayerRoot down to the camera, so moving
		// any of them, such as the recoil, moves everything below it.
		GameObject root = Obj("PlayerRoot", p);
		GameObject recoil = Obj("PlayerRecoil", root);
		GameObject move = Obj("CameraMove", recoil);
		GameObject breath = Obj("CameraBreath", move);
		GameObject hit = Obj("CameraHit", breath);
		GameObject cam = Obj("Main Camera", hit);
		cam.tag = "MainCamera";
		cam.transform.localPosition = new Vector3(0, 0.8f, 0);
		Camera main = Add<Camera>(cam);
		main.fieldOfView = 50f;
		Camera weaponCamera = Add<Camera>(Obj("WeaponCamera", cam));
		// Tilt, breath and hit form a second chain under the camera; the weapons holder hangs from
		// WeaponHit.
		GameObject tilt = Obj("WeaponTilt", cam);
		GameObject weaponBreath = Obj("WeaponBreath", tilt);
		GameObject weaponHit = Obj("WeaponHit", weaponBreath);

		control._playerCamera = main;
		control._playerAudioManager = audio;
		control._playerCameraAnimations = animations;
		control._localInputManager = input;
		Set(control, "_localFootStepsManager", footsteps);
		Set(control, "_localMouseController", mouse);
		control._runMultiplier = 2f;

		Set(mouse, "_localInputManager", input);
		Set(mouse, "_playerBody", p.transform);
		Set(mouse, "_playerCamera", main);
		Set(mouse, "_weaponCamera", weaponCamera);

		Set(footsteps, "_localFPSControl", control);
		Set(footsteps, "_localAudioManager", audio);
		// The int mask is cast to LayerMask so Set receives the type the field takes.
		Set(footsteps, "_footstepLayering", (LayerMask)AllButIgnoreRaycast);
		Set(footsteps, "_walkingStepLength", 0.5f);
		Set(footsteps, "_runningStepLength", 0.3f);
		Set(footsteps, "_crouchingStepLenght", 0.7f);
		Set(footsteps, "_getSurfaceType", true);
		// One Footstep per surface, each with two clips named from the surface, e.g. ConcreteStep1
		// and ConcreteStep2.
		Footstep[] steps = new Footstep[5];
		string[] surfaces = { "Generic", "Concrete", "Metal", "Gravel", "Wood" };
		for (int i = 0; i < 5; i++)
			steps[i] = new Footstep { _walkingVolume = 0.5f, _runningVolume = 0.8f, _crouchingVolume = 0.2f, _localAudioClipsArray = new[] { Clip(surfaces[i] + "Step1", 0.3f), Clip(surfaces[i] + "Step2", 0.3f) } };
		Set(footsteps, "_footstepTypes", steps);

		Set(animations, "_localFPSController", control);
		Set(animations, "_localInputManager", input);
		Set(animations, "_localMouseController", mouse);
		Set(animations, "_cameraMoveAnimationsObjectReferece", move);
		Set(animations, "_weaponTiltTargetTransform", tilt.transform);
		Set(animations, "_weaponBreathTarget", weaponBreath.transform);
		Set(animations, "_cameraBreathTarget", breath.transform);
		Set(animations, "_playerRoot", root.transform);
		Set(animations, "_playerRecoil", recoil.transform);
		Set(animations, "_mainCamera", main);
		Set(animations, "_useBreathingAnimations", true);
		Set(animations, "_breathSpeed", 1f);
		Set(animations, "_walkingHeadBobSpeed", 8f);
		Set(animations, "_crouchingHeadBobSpeed", 5f);
		Set(animations, "_runningHeadBob", 12f);
		Set(animations, "_gunTiltSmoothing", 5f);
		Set(animations, "_tiltingAngle", 3f);
		Set(animations, "_maxTiltAngle", 4f);
		// The weapon hit animation moves WeaponHit and the camera hit animation moves CameraHit,
		// with the same ranges and speed.
		Set(animations, "_weaponHitAnimaiton", new FPSAnimation { _targetTransform = weaponHit.transform, _minIntensityRange = new Vector2(1, 1), _maxIntensityRange = new Vector2(3, 3), _speedFactor = 5f });
		Set(animations, "_cameraHitAnimaiton", new FPSAnimation { _targetTransform = hit.transform, _minIntensityRange = new Vector2(1, 1), _maxIntensityRange = new Vector2(3, 3), _speedFactor = 5f });

		GameObject healthBar = UI("HealthBarBG", canvas);
		Set(health, "_healthForeGroundImage", Add<Image>(UI("HealthBarFG", healthBar)));
		Set(health, "_painFadeTexture", new Texture2D { name = "PainFade" });
		Set(health, "_painFadeColor", new Color(0.8f, 0, 0, 1));
		GameObject pain = Engine.Prefab(Obj("PainFade"));
		Add<PainFade>(pain);
		Set(health, "_painFade", pain);
		Set(health, "_localPlayerAnimations", animations);
		Set(health, "_deathCamera", Add<Camera>(Obj("DeathCamera", null, false)).gameObject);
		Set(health, "_maxPlayerHealth", 100f);
		Set(health, "_localDemageClips", new[] { Clip("PlayerHit1", 0.4f), Clip("PlayerHit2", 0.4f) });
		Set(health, "_localAudioManager", audio);
		Set(health, "_volume", 0.8f);

		GameObject weapons = Obj("Weapons", weaponHit);
		// The weapons holder and the gameplay canvas are listed as _objectsToDisable.
		Set(health, "_objectsToDisable", new[] { weapons, canvas });
		// Weapons runs last, once the camera, audio manager, animations and input that it wires in
		// all exist.
		Weapons(weapons, control, animations, input, audio, main, crossHair, ammo, canvas);
		return p;
	}

	static void Weapons(GameObject holder, FPS_Control control, FPSAnimations animations, FPSInputManager input, FPSAudioManager audio, Camera main, FPSUI crossHair, Text ammo, GameObject canvas)
	{
		FPSWeaponManager manager = Add<FPSWeaponManager>(holder);
		GameObject impact = Engine.Prefab(Obj("BulletImpact"));
		GameObject blood = Engine.Prefab(Obj("BloodImpact"));
		GameObject tracer = Engine.Prefab(Obj("BulletTracer"));
		Add<Rigidbody>(tracer).useGravity = false;

		// name, fire mode, magazine, spare magazines, fire rate, reload style, crosshair, damage
		object[][] kinds =
		{
			new object[] { "Knife", FireMode.Knife, 1, 0, 0.6f, ReloadStyle.Magzines, CrossHairs.Point, 100f },
			new object[] { "Pistol", FireMode.Semi, 12, 3, 0.25f, ReloadStyle.Magzines, CrossHairs.Cross, 35f },
			new object[] { "Rifle", FireMode.Auto, 30, 4, 0.1f, ReloadStyle.Magzines, CrossHairs.Cross, 50f },
			new object[] { "Shotgun", FireMode.Shotgun_Semi, 6, 4, 0.8f, ReloadStyle.BulletByBullet, CrossHairs.Circle, 20f },
			new object[] { "SMG", FireMode.Burst, 20, 3, 0.08f, ReloadStyle.Magzines, CrossHairs.Cross, 30f },
		};
		// Inventory and icons follow row order, and a weapon's index there is also its _weaponID.
		FPSWeapon[] inventory = new FPSWeapon[kinds.Length];
		GameObject[] icons = new GameObject[kinds.Length];
		for (int i = 0; i < kinds.Length; i++)
		{
			string name = (string)kinds[i][0];
			// Every weapon object starts inactive.
			GameObject g = Obj(name, holder, false);
			Animation animation = Add<Animation>(g);
			FPSWeaponAnimations anims = Add<FPSWeaponAnimations>(g);
			FPSWeapon w = Add<FPSWeapon>(g);
			inventory[i] = w;
			icons[i] = UI(name + "Icon", canvas, false);

			Set(anims, "_localFPSControl", control);
			Set(anims, "_weaponAnimation", animation);
			// Each state gets its own clip named from the weapon, e.g. PistolReload lasting 1.5
			// seconds.
			Set(anims, "_idleAnimation", AnimClip(animation, name + "Idle", 1f, WrapMode.Loop));
			Set(anims, "_walkAnimation", AnimClip(animation, name + "Walk", 1f, WrapMode.Loop));
			Set(anims, "_runAnimation", AnimClip(animation, name + "Run", 0.8f, WrapMode.Loop));
			Set(anims, "_shootAnimation", AnimClip(animation, name + "Shoot", 0.2f));
			Set(anims, "_aimShootAnimation", AnimClip(animation, name + "AimShoot", 0.2f));
			Set(anims, "_drawAnimation", AnimClip(animation, name + "Draw", 0.5f));
			Set(anims, "_hideAnimation", AnimClip(animation, name + "Hide", 0.4f));
			Set(anims, "_reloadAnimation", AnimClip(animation, name + "Reload", 1.5f));
			Set(anims, "_emptyReloadAnimation", AnimClip(animation, name + "EmptyReload", 2f));
			Set(anims, "_startReloadAnimation", AnimClip(animation, name + "StartReload", 0.4f));
			Set(anims, "_insertReloadAnimation", AnimClip(animation, name + "InsertReload", 0.5f));
			Set(anims, "_stopReloadAnimation", AnimClip(animation, name + "StopReload", 0.4f));

			Set(w, "_mainCamera", main);
			w._localFPSControl = control;
			Set(w, "_localCameraAnimations", animations);
			Set(w, "_localWeaponManager", manager);
			Set(w, "_localCrossManager", crossHair);
			Set(w, "_localWeaponAnimations", anims);
			Set(w, "_localInputManager", input);
			Set(w, "_localAudioManager", audio);
			Set(w, "_weaponName", name);
			Set(w, "_weaponID", i);
			// Row values reach Set as boxed objects, so each column keeps its literal's type: int
			// for the magazine counts, float for fire rate and damage.
			Set(w, "_localWeaponFireMode", kinds[i][1]);
			Set(w, "_magzineSize", kinds[i][2]);
			Set(w, "_numberOfMagzines", kinds[i][3]);
			// The maximum number of magazines equals the starting spares, e.g. 4 for the rifle.
			Set(w, "_maximumNumberOfMagzines", kinds[i][3]);
			Set(w, "_fireRate", kinds[i][4]);
			Set(w, "_localWeaponReloadStyle", kinds[i][5]);
			Set(w, "_localCrossHairStyle", kinds[i][6]);
			Set(w, "_weaponDemage", kinds[i][7]);
			Set(w, "_applyDemage", true);
			// Only row 0, the knife, has infinite ammo; it also gets no aiming down sights and no
			// muzzle flash.
			Set(w, "_infiniteAmmo", i == 0);
			Set(w, "_localCullingMask", (LayerMask)AllButIgnoreRaycast);
			Set(w, "_knifeHitDistance", 2.5f);
			Set(w, "_knifeMethodInvokeTime", 0.1f);
			Set(w, "_aimDownSights", i > 0);
			Set(w, "_aimPosition", new Vector3(0, -0.1f, 0.2f));
			Set(w, "_zoomFOV", 30f);
			Set(w, "_weaponMuzzle", i > 0);
			Set(w, "_weaponMuzzleParticle", Obj(name + "Muzzle", g, false));
			Set(w, "_bulletTracerPrefab", tracer);
			Set(w, "_tracerTransform", g.transform);
			Set(w, "_genericImpactParticleReference", impact);
			Set(w, "_bloodImpactParticles", blood);
			Set(w, "_dryGunSound", Clip("DryGun", 0.3f));
			Set(w, "_dummyAmmoCount", ammo);
			// Only the rifle gets a scope, with its crosshair on the gameplay canvas and its
			// camera and renderer under the rifle.
			if (name == "Rifle")
			{
				Set(w, "_scope", true);
				Set(w, "_scopeCrossHair", UI("ScopeCrossHair", canvas, false));
				Set(w, "_scopeCamera", Obj("ScopeCamera", g, false));
				Set(w, "_scopeRenderer", Obj("ScopeRenderer", g, false));
				Set(w, "_rifleScope", Add<FPSRifleScope>(g));
			}
		}
		Set(manager, "_weaponsInventory", inventory);
		Set(manager, "_weaponicons", icons);
		// Weapon 0 is selected first, so only its icon is made visible.
		Set(manager, "_currentSelectedWeapon", 0);
		icons[0].SetActive(true);
	}

	static GameObject GameController(int number, GameObject player, GameObject canvas, GameObject crossHair)
	{
		// The controller object starts inactive; Briefing hands it to MDescription_TLC as
		// GameControllerGO.
		GameObject go = Obj("GameController", null, false);
		Add<AudioSource>(go);
		GameController_TLC c = Add<GameController_TLC>(go);
		c.btnClickSound = Clip("ButtonClick", 0.2f);
		c.FPSPlayerGO = player;
		c.GamePlayBtnPanel = UI("GamePlayButtons", canvas);
		c.sitBtnGO = UI("SitBtn", c.GamePlayBtnPanel);
		c.standBtnGO = UI("StandBtn", c.GamePlayBtnPanel, false);
		c.ChangeWeaponBtnGO = UI("ChangeWeaponBtn", c.GamePlayBtnPanel);
		c.joystickGO = UI("Joystick", canvas);
		GameObject menus = UI("MenuCanvas");
		c.pausedPanel = UI("PausedPanel", menus, false);
		c.missionFailedPanel = UI("MissionFailedPanel", menus, false);
		c.missionClearPanel = UI("MissionClearPanel", menus, false);
		// The rotator sits in the mission clear panel; Helpers later gives it a Rotate_TLC.
		c.loadingRotator = UI("LoadingRotator", c.missionClearPanel, false);
		c.distanceText = TextObj("DistanceText", canvas).gameObject;
		c.ArrowHead = UI("ArrowHead", canvas);
		c.secondCrossHair = UI("SecondCrossHair", canvas);
		c.HintForPlayerMissionCompletion = UI("MissionHint", canvas, false);
		c._enemyCounterText = TextObj("EnemyCounter", canvas);
		Set(c, "_crossHair", crossHair);
		c.gamePlayMusic = SoundObj("GamePlayMusic");
		c.typingSoundGO = SoundObj("TypingSound");
		c.FollowSoundGO = SoundObj("FollowSound");
		c.StampSoundGO = SoundObj("StampSound");
		c.finalDestination = Obj("FinalDestination");
		c.finalDestination.transform.position = new Vector3(0, 1, -8);
		GameObject help = UI("HelpScreen", canvas, false);
		c.helpGameObject = help;
		ForGamePlayHelp h = Add<ForGamePlayHelp>(help);
		h.helpScreen = UI("HelpFirstScreen", help, false);
		h.Knifehelp = UI("KnifeHelp", help, false);
		h.OOAhelp = UI("OutOfAmmoHelp", help, false);
		// Found by the path Weapons/Pistol, which exists only because Player ran before
		// GameController.
		h.pistol = Engine.Named("Weapons/Pistol");

		GameObject radar = Obj("Radar");
		// Child order matters: Briefing takes child 0, radar_camera, as the radar camera.
		foreach (string r in new[] { "radar_camera", "radar_point", "radar_occluder" }) Obj(r, radar);

		Briefing(number, go, canvas, radar);
		// Mission adds each mission's own enemies to this count later.
		c.totalEnemies = Enemies(number);
		return go;
	}

	static void Briefing(int number, GameObject gameController, GameObject canvas, GameObject radar)
	{
		GameObject camera = Add<Camera>(Obj("DescriptionCamera")).gameObject;
		GameObject briefing = UI("DescriptionCanvas");
		GameObject box = UI("DescConvoBox", briefing, false);
		DescriptionTextType typer = Add<DescriptionTextType>(TextObj("DescriptionText", box).gameObject);
		// The typer writes into the Text on its own object.
		typer.AllTextRefugee = typer.GetComponent<Text>();
		// Messages, stop times and sounds hold two entries each, one per message.
		typer.allMessages = new[] { "Mission " + number + ": clear the area.", "Then reach the extraction point." };
		typer.descStopTimer = new[] { 1f, 1f };
		typer.descSounds = new[] { SoundObj("Briefing1"), SoundObj("Briefing2") };
		typer.letterPause = 0.05f;
		typer.TypingSoundGO = SoundObj("BriefingTyping", box);

		MDescription_TLC d = Add<MDescription_TLC>(Obj("MissionDescription"));
		d.cameraPositions = new[] { Obj("BriefingView1"), Obj("BriefingView2") };
		// Only the second view is moved; the first stays where Obj places it.
		d.cameraPositions[1].transform.position = new Vector3(10, 5, 10);
		d.DescriptionCamera = camera;
		d.descriptionCanvas = briefing;
		d.descConvoBox = box;
		d.gamePlayCanvas = canvas;
		d.radarCamera = radar.transform.GetChild(0).gameObject;
		// Joystick is found by name; GameController built it before calling Briefing.
		d.JoystickGO = Engine.Named("Joystick");
		d.GameControllerGO = gameController;
		// The description and the typer share one sounds array.
		d.DescriptionSounds = typer.descSounds;
		d.BGMusic = SoundObj("BriefingMusic");
	}

	/// <summary>
	/// EnemyPrefabs sets these and Enemy reads them, so EnemyPrefabs must run before any Enemy
	/// call; Enemies calls it first, and MissionParts runs after Enemies.
	/// </summary>
	static GameObject deadBody, ragdollBody, enemyBullet, fireEffect;

	static GameObject Enemy(string name, Vector3 position, bool active = true, bool isStatic = true)
	{
		GameObject e = Obj(name);
		e.transform.position = position;
		// The enemy faces the z axis horizontally, ignoring height: at (0, 1, 16) the look
		// direction is (0, 0, -16), toward the player's start at (0, 1, 0).
		e.transform.rotation = Quaternion.LookRotation(new Vector3(-position.x, 0, -position.z));
		e.layer = 9;
		e.tag = "EnemyRoot";
		Add<CapsuleCollider>(e);
		Add<NavMeshAgent>(e);
		Add<Animator>(e);
		Add<AudioSource>(e);
		CharacterDamage damage = Add<CharacterDamage>(e);
		// Every enemy leaves deadBody when killed unless changed afterwards, as Enemies does for
		// Enemy4.
		damage.deadReplacement = deadBody;
		// EnemyAI_TLC turns its fire on once the enemy is active.
		FiringScript f = Add<FiringScript>(e);
		f.enabled = false;
		GameObject muzzle = Obj("Muzzle", e);
		muzzle.transform.localPosition = new Vector3(0, 0.5f, 0.8f);
		f.bulletFiredPos = muzzle.transform;
		f.BulletPrefab = enemyBullet;
		f.FireEffectPrefab = fireEffect;
		f.fireSound = Clip("EnemyFire", 0.3f);
		EnemyAI_TLC ai = Add<EnemyAI_TLC>(e);
		ai.isStatic = isStatic;
		ai.isLinearPathPatrol = true;
		ai.patrolSpeed = 1.5f;
		ai.runSpeed = 4f;
		ai.patrolPointDist = 0.5f;
		ai.patrolPointLeastDelay = 1f;
		ai.patrolPointMostDelay = 2f;
		// The enemy wakes within 12 units and stops closing in at 6.
		ai.myActivationDist = 12f;
		ai.myStoppingAttackDist = 6f;
		ai.myFireEffect = muzzle;
		// PlayerLegs is found by name and exists only after Player has run.
		ai.playerLegs = Engine.Named("PlayerLegs");
		ai.myLayerMask = (LayerMask)AllButIgnoreRaycast;
		// Active state is set last, once all components are configured; inactive enemies wait for
		// triggers and activators to turn them on.
		e.SetActive(active);
		return e;
	}

	static void EnemyPrefabs()
	{
		deadBody = Engine.Prefab(Obj("DeadEnemy"));
		Add<Animator>(deadBody);
		Add<RandomDeathAnimator>(deadBody);
		ragdollBody = Engine.Prefab(Obj("DeadEnemyRagdoll"));
		Add<RagdollCS>(ragdollBody);
		// The ragdoll's AudioSource starts disabled.
		Add<AudioSource>(ragdollBody).enabled = false;
		Animation falls = Add<Animation>(ragdollBody);
		RandomDeathAnims_TLC deaths = Add<RandomDeathAnims_TLC>(ragdollBody);
		// The ragdoll's two death clips are the choices RandomDeathAnims_TLC is given.
		deaths.deathAnims = new[] { AnimClip(falls, "FallBack", 1.2f), AnimClip(falls, "FallForward", 1.4f) };
		enemyBullet = Engine.Prefab(Obj("EnemyBullet"));
		Add<Rigidbody>(enemyBullet).useGravity = false;
		// The bullet flies without gravity and has a small sphere collider.
		Add<SphereCollider>(enemyBullet).radius = 0.05f;
		Add<BulletDamage>(enemyBullet);
		fireEffect = Engine.Prefab(Obj("EnemyFireEffect"));
		// The muzzle effect is given a 0.2 second destroyTimer.
		Add<DestroyMe>(fireEffect).destroyTimer = 0.2f;
		Add<EffectSettings>(fireEffect);
		GameObject flash = Obj("Flash", fireEffect);
		Add<ParticleSystem>(flash);
		Add<FadeInOutParticles>(flash);
	}

	// In a line ahead of the player, the nearest first: two that stand, one that patrols along the
	// line, one that moves between attack points on it.
	static int Enemies(int number)
	{
		EnemyPrefabs();
		Enemy("Enemy1", new Vector3(0, 1, 16));
		Enemy("Enemy2", new Vector3(0, 1, 24));
		GameObject patrol = Enemy("Enemy3", new Vector3(0, 1, 40), true, false);
		// The patrol points are children of Enemy3 and sit at z = 36 and z = 44, on either side of
		// its start at z = 40.
		GameObject[] points = { Obj("PatrolPoint1", patrol), Obj("PatrolPoint2", patrol) };
		for (int i = 0; i < 2; i++)
		{
			points[i].transform.position = new Vector3(0, 1, 36 + 8 * i);
			Add<ImpEnemyTasks>(points[i]);
		}
		patrol.GetComponent<EnemyAI_TLC>().patrolPoints = new[] { points[0].transform, points[1].transform };

		GameObject mobile = Enemy("Enemy4", new Vector3(0, 1, 30), true, false);
		// Enemy4 leaves the ragdoll instead of deadBody when killed.
		mobile.GetComponent<CharacterDamage>().deadReplacement = ragdollBody;
		mobile.GetComponent<EnemyAI_TLC>().MobileStatic = true;
		MobileAttackEnemyAI_TLC m = Add<MobileAttackEnemyAI_TLC>(mobile);
		// The mobile attack component starts disabled.
		m.enabled = false;
		m.attackPoints = new[] { Obj("AttackPoint1"), Obj("AttackPoint2") };
		m.attackPoints[0].transform.position = new Vector3(0, 1, 26);
		m.attackPoints[1].transform.position = new Vector3(0, 1, 34);
		// Its patrol points are the same two attack points, at z = 26 and z = 34 around its start
		// at z = 30.
		mobile.GetComponent<EnemyAI_TLC>().patrolPoints = new[] { m.attackPoints[0].transform, m.attackPoints[1].transform };
		m.AttackPointLeastDelay = 1;
		m.AttackPointMostDelay = 3;
		m.isLinearPathFollow = true;
		// Found by the path Enemy4/Muzzle, the muzzle child that Enemy made.
		m.myFireEffect = Engine.Named("Enemy4/Muzzle");
		m.fireSound = Clip("EnemyFire", 0.3f);
		// The count covers Enemy1 to Enemy4.
		return 4;
	}
}
