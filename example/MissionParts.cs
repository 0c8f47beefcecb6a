// Each mission's own parts, and the small helpers that sit in the missions.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
	// Returns how many enemies the parts add.
	static int MissionParts(int number, GameController_TLC c, GameObject canvas)
	{
		// Missions 1 to 4 have their own cases; any other number, 5 included, takes mission 5's
		// parts.
		switch (number)
		{
			case 1: PrisonCell(c); return 0;
			case 2: return KeyDoorAndAmbush(c);
			// Mission 3's parts add no enemies.
			case 3: c.mission3CompleterGO = ClosingScene<OnCompletionLevel3>("Mission3Completer", c); BurntVillage(); return 0;
			case 4: return Reinforcements();
			default:
				// Both controller fields hold the same closing-scene object.
				c.level5MC_GO = c.mission5CompleterGO = ClosingScene<OnCompleteLevel5>("Level5MC", c);
				return LateEnemies();
		}
	}

	/// <summary>
	/// Waypoints follow argument order, and point children are named from 1, e.g.
	/// PrisonerPathPoint3 for the third; PrisonCell finds that point by this name.
	/// </summary>
	static GameObject Path(string name, params Vector3[] points)
	{
		PathManager path = Add<PathManager>(Obj(name));
		path.waypoints = new Transform[points.Length];
		for (int i = 0; i < points.Length; i++)
		{
			GameObject p = Obj(name + "Point" + (i + 1), path.gameObject);
			p.transform.position = points[i];
			path.waypoints[i] = p.transform;
		}
		return path.gameObject;
	}

	// Mission 1: shooting the cell's lock frees the prisoner, who talks, then follows the player out.
	static void PrisonCell(GameController_TLC c)
	{
		GameObject door = Obj("CellDoor");
		door.transform.position = new Vector3(-6, 1, 0);
		Add<Animator>(door).enabled = false;
		OpenPrisonerDoor o = Add<OpenPrisonerDoor>(door);
		o.myLock = Box("CellLock", new Vector3(-5.5f, 1.8f, 0), new Vector3(0.3f, 0.3f, 0.3f));
		// Layer 9 is the layer of the shooting target and the enemies; with 30 hit points the lock
		// can be shot away.
		o.myLock.layer = 9;
		Add<CharacterDamage>(o.myLock).hitPoints = 30f;
		GameObject trigger = Box("CellTrigger", new Vector3(-9, 1, 0), new Vector3(4, 2, 4));
		trigger.GetComponent<BoxCollider>().isTrigger = true;
		Add<PlayerInsideCell>(trigger);
		// The trigger starts inactive and is handed to OpenPrisonerDoor as entranceTriggerCube.
		trigger.SetActive(false);
		o.entranceTriggerCube = trigger;
		o.joystickGO = c.joystickGO;
		o.arrowHeadGO = c.ArrowHead;
		o.distanceText = c.distanceText;
		// MenuCanvas is found by name, so GameController must have built it before this runs,
		// which Mission ensures.
		o.convoBox = UI("PrisonerConvoBox", Engine.Named("MenuCanvas"), false);
		o.AllTextRefugee = TextObj("RefugeeText", o.convoBox);
		o.AllTextCommando = TextObj("CommandoText", o.convoBox);
		o.refugeePic = UI("RefugeePic", o.convoBox);
		o.commandoPic = UI("CommandoPic", o.convoBox);
		o.TypingSoundGO = SoundObj("PrisonerTyping");
		o.allMessages = new[] { "Thank you!", "Stay behind me.", "Let's go." };
		o.letterPause = 0.05f;
		o.stopTimerTyperMsgEnd = 1f;

		GameObject prisoner = Obj("Prisoner");
		prisoner.transform.position = new Vector3(-9, 1, 1);
		// The agent and hoMove start disabled; hoMove is set to follow PrisonerPath at speed 2.
		Add<NavMeshAgent>(prisoner).enabled = false;
		Animation moves = Add<Animation>(prisoner);
		hoMove mover = Add<hoMove>(prisoner);
		mover.enabled = false;
		mover.speed = 2f;
		GameObject path = Path("PrisonerPath", new Vector3(-7, 1, 1), new Vector3(-4, 1, 2), new Vector3(-2, 1, 3));
		mover.pathContainer = path.GetComponent<PathManager>();
		PrisonerAI_TLC ai = Add<PrisonerAI_TLC>(prisoner);
		ai.idle = AnimClip(moves, "PrisonerIdle", 2f, WrapMode.Loop);
		ai.walk = AnimClip(moves, "PrisonerWalk", 1f, WrapMode.Loop);
		ai.cautiousWalk = AnimClip(moves, "PrisonerCautiousWalk", 1f, WrapMode.Loop);
		ai.runAnim = AnimClip(moves, "PrisonerRun", 0.8f, WrapMode.Loop);
		ai.myMinDistanceFromPlayerinCell = 1.5f;
		// Found by the name Path gave the last of PrisonerPath's three points.
		ai.myLastHoMovePoint = Engine.Named("PrisonerPathPoint3");
		ai.myDistFromPlayerOutCell = 3f;
		c.prisoner = prisoner;
	}

	// Mission 2: two enemies come in when the player crosses the ambush line; the key, picked up
	// on the left, opens the door, behind which the general runs for cover.
	static int KeyDoorAndAmbush(GameController_TLC c)
	{
		// A trigger 8 wide across z = 4; the two enemies it holds start inactive at z = 50 and z =
		// 56.
		GameObject line = Box("AmbushLine", new Vector3(0, 1, 4), new Vector3(8, 2, 1));
		line.GetComponent<BoxCollider>().isTrigger = true;
		FirstSet f = Add<FirstSet>(line);
		// Enemy5 and Enemy6 continue the numbering after Enemy1..Enemy4 from Enemies.
		f.enemy1 = Enemy("Enemy5", new Vector3(0, 1, 50), false);
		f.enemy2 = Enemy("Enemy6", new Vector3(0, 1, 56), false);

		// The general starts inactive and is handed to the door opener as generalAssistantTrigger.
		GameObject general = Obj("GeneralAssistant", null, false);
		general.transform.position = new Vector3(5, 1, -3);
		Add<NavMeshAgent>(general);
		Animation moves = Add<Animation>(general);
		GeneralAssistantAI g = Add<GeneralAssistantAI>(general);
		g.duckAndBlock = AnimClip(moves, "DuckAndBlock", 1f);
		g.runAnim = AnimClip(moves, "GeneralRun", 0.8f, WrapMode.Loop);
		g.sitcrouch = AnimClip(moves, "SitCrouch", 1f);
		g.sitFearCrouch = AnimClip(moves, "SitFearCrouch", 2f, WrapMode.Loop);
		g.cornerPoint = Obj("CornerPoint");
		g.cornerPoint.transform.position = new Vector3(9, 1, -3);

		GameObject door = Obj("L2Door");
		door.transform.position = new Vector3(2, 1, -2);
		Add<Animator>(door).enabled = false;
		Add<L2_DoorOpener>(door).generalAssistantTrigger = general;
		Add<L2_KeyPickup>(Obj("L2Key")).transform.position = new Vector3(-1.5f, 1, -2);
		// GamePlayCanvas is found by name, so Mission must have built it before MissionParts runs.
		c.level2AfterKeyColActivations = new[] { UI("KeyCollectedHint", Engine.Named("GamePlayCanvas"), false) };
		// The count covers Enemy5 and Enemy6.
		return 2;
	}

	// Missions 3 and 5: reaching the extraction point after the area is cleared starts the closing
	// scene: the point (shown with the arrow) takes the player's beacon, whose end turns the scene on.
	static GameObject ClosingScene<T>(string name, GameController_TLC c) where T : MonoBehaviour
	{
		// The closing scene starts inactive; only Before_GO_Destruction's turnItOn list refers to
		// it.
		GameObject scene = Obj(name, null, false);
		// The point is a child of the arrow head and takes finalDestination's position, (0, 1, -8)
		// as GameController places it.
		GameObject point = Obj("ExtractionPoint", c.ArrowHead);
		point.transform.position = c.finalDestination.transform.position;
		GameObject beacon = Obj("PlayerBeacon", c.FPSPlayerGO);
		Add<Before_GO_Destruction>(beacon).turnItOn = new[] { scene };
		// DestroyWhenNear on the point has the player's beacon as its target.
		Add<DestroyWhenNear>(point).toBeDestroyed = beacon;

		// The fields are set by name, so one method serves both closing-scene types; the shared
		// fields come first.
		T s = Add<T>(scene);
		Set(s, "FPSPlayerGO", c.FPSPlayerGO);
		// Weapons is found by name and exists only after Player has built the player.
		Set(s, "weapons", Engine.Named("Weapons"));
		Set(s, "joystickGO", c.joystickGO);
		Set(s, "missionCompleteCanvas", UI("MissionCompleteCanvas", null, false));
		Set(s, "radar", Engine.Named("Radar"));
		Set(s, "arrowHeadGO", c.ArrowHead);
		Set(s, "crossHairGO", c.secondCrossHair);
		GameObject heli = Obj("EscapeHeli");
		heli.transform.position = new Vector3(-10, 0, -10);
		Add<AudioSource>(heli);
		GameObject camera = Obj("MissionCompleteCamera", null, false);
		Add<Camera>(camera);
		GameObject fader = UI("Fader", null, false);
		// The two branches give the same camera, fader and helicopter objects, under fields
		// spelled differently for each type.
		if (s is OnCompletionLevel3)
		{
			Set(s, "MC_Camera", camera);
			Set(s, "faderGO", fader);
			Set(s, "heliView", Obj("HeliView", null, false));
			Set(s, "heli", heli);
			Set(s, "bombBeep", SoundObj("BombBeep", null, true));
		}
		else
		{
			Set(s, "MC_CameraGO", camera);
			Set(s, "FaderGO", fader);
			Set(s, "Heli", heli);
			Set(s, "heliPos_MC", Obj("HeliPositionMC"));
			Set(s, "gamePlayCanvas", Engine.Named("GamePlayCanvas"));
			Set(s, "BGMusic", c.gamePlayMusic);
			Set(s, "FinalChatAudio", SoundObj("FinalChat"));
		}
		return scene;
	}

	static void BurntVillage()
	{
		ExplosionBlackening e = Add<ExplosionBlackening>(Obj("BurntVillage"));
		// The blackened house starts inactive and the clean one active.
		e.OnThese = new[] { Obj("BlackenedHouse", e.gameObject, false) };
		e.OffThese = new[] { Obj("CleanHouse", e.gameObject) };
	}

	// Mission 4: reinforcements come in three at a time as the enemies fall.
	static int Reinforcements()
	{
		SoldierActivation first = Add<SoldierActivation>(Obj("First 3 Instantiater"));
		// The second instantiator starts inactive and is reachable only through
		// first.nextInstantiator.
		SoldierActivation second = Add<SoldierActivation>(Obj("second 3 Instantiater", null, false));
		first.nextInstantiator = second.gameObject;
		first.enemiesFirstActivation = new GameObject[3];
		second.enemiesFirstActivation = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// All six start inactive, spaced 6 apart: at i = 0 Enemy5 is at z = 50 and Enemy8 at z
			// = 70; at i = 2 Enemy7 is at z = 62 and Enemy10 at z = 82.
			first.enemiesFirstActivation[i] = Enemy("Enemy" + (5 + i), new Vector3(0, 1, 50 + 6 * i), false);
			second.enemiesFirstActivation[i] = Enemy("Enemy" + (8 + i), new Vector3(0, 1, 70 + 6 * i), false);
		}
		// Three from each instantiator.
		return 6;
	}

	// Mission 5: when the first two enemies are gone, two more come in.
	static int LateEnemies()
	{
		NewEnemyActivator n = Add<NewEnemyActivator>(Obj("NewEnemyActivator"));
		n.activationAfterDeath = true;
		n.SetActiveTrue = true;
		// Enemy1 and Enemy2 come from Enemies, which runs before MissionParts; their replacements
		// start inactive.
		n.enemyToBeReplaced = new[] { Engine.Named("Enemy1"), Engine.Named("Enemy2") };
		n.replaceWithEnemy = new[] { Enemy("Enemy5", new Vector3(0, 1, 50), false), Enemy("Enemy6", new Vector3(0, 1, 56), false) };
		return 2;
	}

	static void Helpers(GameController_TLC c)
	{
		// StampSoundGO and loadingRotator come from GameController, so Helpers runs after it.
		Add<SetMeFalse>(c.StampSoundGO).timer = 2f;
		Add<Rotate_TLC>(c.loadingRotator).Target = c.loadingRotator.transform;
		GameObject ambient = Obj("AmbientSound");
		AddSound(ambient, "Ambient", 10f);
		Check_Sound_Music_ON_or_OFF check = Add<Check_Sound_Music_ON_or_OFF>(ambient);
		check.iAmSound = true;
		check.destroyWhenPlayerDies = true;
		// DescriptionCamera is the camera Briefing built.
		GameObject briefingCamera = Engine.Named("DescriptionCamera");
		Add<AudioListener>(briefingCamera);
		Add<OnlyForActionCameraNew>(briefingCamera);
		GenerateWeaponHere g = Add<GenerateWeaponHere>(Obj("WeaponSpawner"));
		g.objects = new[] { Engine.Prefab(Obj("AmmoCrate")) };
		g.places = new[] { Obj("AmmoCratePlace").transform };
		// The single spawn place is moved to (3, 0, 3).
		g.places[0].position = new Vector3(3, 0, 3);
	}
}
