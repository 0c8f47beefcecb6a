/*
 * Runs the HUD and mission flow for the five Level_TLC scenes. Start resets the static flags,
 * which outlive scene loads, along with the kill counter and ad guards. Update watches for the
 * player's death and for Escape, and in each level compares enemyKillCounter with totalEnemies;
 * once the area is cleared it shows the distance text and arrow, and near finalDestination it
 * schedules ShowMClearedPanel. PauseToggle, ShowMFpanel and ShowMClearedPanel switch panels,
 * Time.timeScale and ad calls. Buttons call the restart, menu, next and level-load methods, and
 * NextClicked starts at most one async load per scene through asyncvar.
 */
using UnityEngine;
using System.Collections;

public class GameController_TLC : MonoBehaviour {
    /// <summary>
    /// Static, so every instance and later scenes share it. Update polls it each frame, and Start
    /// sets it back to false on each scene load.
    /// </summary>
    public static bool isPlayerHealthEnded = false;
	public GameObject FPSPlayerGO;
	FPSPlayer FPSPlayer_script;
	public GameObject GamePlayBtnPanel;
	public GameObject pausedPanel;
	public GameObject missionFailedPanel;
	public GameObject missionClearPanel;
	public GameObject sitBtnGO;
	public GameObject standBtnGO;
	public GameObject ChangeWeaponBtnGO;
    public GameObject healthBarBG;
    public GameObject healthBarFG;
    public GameObject shieldBarBG;
    public GameObject shieldBarFG;
	/// <summary>
	/// Per-instance pause state. Only PauseToggle flips it, and each panel then follows it or its
	/// negation.
	/// </summary>
	bool  isPaused = false;
	public  static bool isMFailed = false;
	public static bool isMCleared = false;
	public GameObject distanceText;
	public GameObject ArrowHead;
	public GameObject joystickGO;
	public GameObject prisoner;
	public GameObject finalDestination;
	public PlayerWeapons playerWeapons;
	WeaponBehavior wb;
	public UnityEngine.UI.Text txt_ammo;
    GameObject radarCamera;
    GameObject radarPoint;
    GameObject radarOccluder;
	GameObject radarParent;
	public Vector2 ViewPortXY;
	public Vector2 ViewPortWH;
	bool isRadarFullScreen = false;
	public GameObject secondCrossHair;
	public GameObject HintForPlayerMissionCompletion;
	public AudioClip btnClickSound;
	public GameObject missionCompleteMusic;
	public GameObject missionCompleteSound;
	public GameObject gamePlayMusic;
	public GameObject typingSoundGO;
	public static bool isKeyCollectedL2 = false;
	public static bool isBriefcaseCollectedL2 = false;
	public GameObject[] level2AfterKeyColActivations;
	public GameObject ObjectInstantiator;
	public GameObject helpGameObject;
	public static bool isGameOverAdsCall = false;
	public static bool isGameCompleteAdsCall = false;
	public GameObject BombTimer;
	public float bomberTimer = 11.0f;
	public GameObject[] bombs;
	public GameObject PlayerChildMine;
	public GameObject[] colorChangingGOs;
	public GameObject mission3CompleterGO;
	public static bool mission3CompleteBombStart = false;
	public GameObject[] ActiveAfter2Secs;
	public GameObject bombBeep;
	GameObject CrossHairClone;
	public GameObject mission5CompleterGO;
	public GameObject level5MC_GO;
	public static bool areaCleared = false;
    public int totalEnemies;
    /// <summary>
    /// Static kill count compared by exact equality with totalEnemies in Update. Only the moment
    /// they are equal sets areaCleared.
    /// </summary>
    public static int enemyKillCounter;
    public GameObject PlayerWeapons;
	public GameObject FollowSoundGO;
	public GameObject StampSoundGO;
	/// <summary>
	/// Stays null until LoadLevel starts an async load. NextClicked and the Escape check in
	/// ShowMClearedPanel test for null, so only one load starts from this scene.
	/// </summary>
	AsyncOperation asyncvar;
	public GameObject loadingRotator;
    public UnityEngine.UI.Text _enemyCounterText;
    [SerializeField]
    GameObject _crossHair;
	//************************ UpdateEnemyCount***************************
	public void UpdateEnemyCount()
	{
		// Prepending "" turns the whole expression into string concatenation; for example 3 kills
		// of 10 shows "3/10".
		_enemyCounterText.text = "" + enemyKillCounter + "/" + totalEnemies;
	}
	//************************ Start***************************
    void Start()
    {
		// The banner is hidden when the scene starts; pausing and the end panels show it again.
		AdsManager.Instance .HideBanner ();
		if(Application.loadedLevelName != "Level_TLC_1"){
			Invoke("PlayerWeaponsActivate", 2f);
		}
		// The counter is zeroed before UpdateEnemyCount, so the text starts as "0/total".
		enemyKillCounter = 0;
        UpdateEnemyCount();
		areaCleared = false;
        distanceText.SetActive(false);
        ArrowHead.SetActive(false);
		isPlayerHealthEnded = false;
        // GameObject.Find only returns active objects and gives null when none matches.
        // radarParent is null-checked before each use below.
        radarCamera = GameObject.Find("radar_camera");
        radarPoint = GameObject.Find("radar_point");
        radarOccluder = GameObject.Find("radar_occluder");
		radarParent = GameObject.Find ("Radar");
		isMFailed = false;
		// Music starts only when the stored string is exactly "True"; any other value, including a
		// missing key, leaves it off.
		if(PlayerPrefs.GetString("MusicOn") == "True")
		{
			gamePlayMusic.SetActive(true);
		}
		isKeyCollectedL2 = false;
		isBriefcaseCollectedL2 = false;
		if (ObjectInstantiator) {
			ObjectInstantiator.SetActive (true);
		}
		// Help shows until the FirstTimeInstall key exists, and ShowMFpanel is the method here
		// that writes that key.
		if (!PlayerPrefs.HasKey ("FirstTimeInstall")) {
			Invoke ("HelpGameObjectOn", 0);
		}
		// Resetting the ad guards lets each scene run at most one game-over and one
		// mission-complete ad round.
		isGameOverAdsCall = false;
		isGameCompleteAdsCall = false;
		mission3CompleteBombStart = false;
		isMCleared = false;
    }
	void PlayerWeaponsActivate()
	{
	}
	void AciveAfter2Secs()
	{
		for(int i = 0; i<ActiveAfter2Secs.Length;i++)
		{
			if(ActiveAfter2Secs[i])
			{
				ActiveAfter2Secs[i].SetActive(true);
			}
		}
	}
    //*************************** Update **************************
    void Update()
    {
		// The flag stays true after death, so this block runs every frame and schedules
		// ShowMFpanel again each time. The panel first appears 6 seconds after death, and
		// isGameOverAdsCall keeps its ads to one round.
		if (isPlayerHealthEnded)
        {
			GamePlayBtnPanel.SetActive(false);
			ArrowHead.SetActive(false);
			if (radarParent) {
				radarParent.SetActive (false);
			}
			Invoke("ShowMFpanel", 6f);
			secondCrossHair.SetActive (false);
        }
        // Pausing by Escape works only while the player is alive and the mission is not cleared.
        if (Input.GetKeyUp(KeyCode.Escape) && isPlayerHealthEnded == false && isMCleared == false)
        {
            clickSound();
            PauseToggle();
        }
        // Nothing in Update sets areaCleared back to false, so once cleared it stays true for the
        // scene. Each frame within 3 units of finalDestination (for example 2.5) schedules
        // ShowMClearedPanel one second later.
        if (Application.loadedLevelName == "Level_TLC_1")
        {
            if (enemyKillCounter == totalEnemies)
            {
                areaCleared = true;
            }
            if (areaCleared)
            {
                distanceText.SetActive(true);
                ArrowHead.SetActive(true);
				// This is scheduled again every frame once the area is cleared; every call only
				// sets the same object active.
				Invoke("TurnOnFollowSound", 1.0f);
                if (Vector3.Distance(FPSPlayerGO.transform.position, finalDestination.transform.position) < 3f)
                {
                    Invoke("ShowMClearedPanel", 1f);
                }
            }
            else
            {
				// The hint is null-checked because the field may be left unassigned; it stays
				// hidden until the area is cleared.
				if (HintForPlayerMissionCompletion) {
                    HintForPlayerMissionCompletion.SetActive(false);
                }
            }
        }
        // Levels 2 to 5 repeat the Level_TLC_1 rule exactly, with the same threshold and delays.
        if (Application.loadedLevelName == "Level_TLC_2")
        {
            if (enemyKillCounter == totalEnemies)
            {
                areaCleared = true;
            }
            if (areaCleared)
            {
                distanceText.SetActive(true);
                ArrowHead.SetActive(true);
				Invoke("TurnOnFollowSound", 1.0f);
                if (Vector3.Distance(FPSPlayerGO.transform.position, finalDestination.transform.position) < 3f)
                {
                    Invoke("ShowMClearedPanel", 1f);
                }
            }
            else
            {
				if (HintForPlayerMissionCompletion) {
                    HintForPlayerMissionCompletion.SetActive(false);
                }
            }
        }
        if (Application.loadedLevelName == "Level_TLC_3")
        {
            if (enemyKillCounter == totalEnemies)
            {
                areaCleared = true;
            }
            if (areaCleared)
            {
                distanceText.SetActive(true);
                ArrowHead.SetActive(true);
				Invoke("TurnOnFollowSound", 1.0f);
                if (Vector3.Distance(FPSPlayerGO.transform.position, finalDestination.transform.position) < 3f)
                {
                    Invoke("ShowMClearedPanel", 1f);
                }
            }
            else
            {
				if (HintForPlayerMissionCompletion) {
                    HintForPlayerMissionCompletion.SetActive(false);
                }
            }
        }
        if (Application.loadedLevelName == "Level_TLC_4")
        {
            if (enemyKillCounter == totalEnemies)
            {
                areaCleared = true;
            }
            if (areaCleared)
            {
                distanceText.SetActive(true);
                ArrowHead.SetActive(true);
				Invoke("TurnOnFollowSound", 1.0f);
                if (Vector3.Distance(FPSPlayerGO.transform.position, finalDestination.transform.position) < 3f)
                {
                    Invoke("ShowMClearedPanel", 1f);
                }
            }
            else
            {
				if (HintForPlayerMissionCompletion) {
                    HintForPlayerMissionCompletion.SetActive(false);
                }
            }
        }
        if (Application.loadedLevelName == "Level_TLC_5")
        {
            if (enemyKillCounter == totalEnemies)
            {
                areaCleared = true;
            }
            if (areaCleared)
            {
                distanceText.SetActive(true);
                ArrowHead.SetActive(true);
				Invoke("TurnOnFollowSound", 1.0f);
                if (Vector3.Distance(FPSPlayerGO.transform.position, finalDestination.transform.position) < 3f)
                {
                    Invoke("ShowMClearedPanel", 1f);
                }
            }
            else
            {
				if (HintForPlayerMissionCompletion) {
                    HintForPlayerMissionCompletion.SetActive(false);
                }
            }
        }
    }
	//*************************** sit clicked ***************************
	public void SitClicked()
	{
        // Sit and stand swap, so only one of the two buttons is visible after either click.
        sitBtnGO.SetActive(false);
		standBtnGO.SetActive(true);
	}
	//*************************** stand clicked ***************************
	public void StandClicked()
	{
		
        standBtnGO.SetActive(false);
		sitBtnGO.SetActive(true);
	}
	//*************************** pause ***************************
	public void PauseToggle() {

		// The fifth mission takes the else branch, which keeps pause off while its closing scene
		// (level5MC_GO) plays.
		if (Application.loadedLevelName != "Level_TLC_5") {
			isPaused = !isPaused;
			pausedPanel.SetActive (isPaused);
			GamePlayBtnPanel.SetActive (!isPaused);
			// Distance text and arrow are touched only after clearing, since before that they must
			// stay hidden when the game resumes.
			if (areaCleared) {
				distanceText.SetActive (!isPaused);
				ArrowHead.SetActive (!isPaused);
			}
			if (radarParent) {
				radarParent.SetActive (!isPaused);
			}


			if (isPaused) {
				AdsManager.Instance.ShowBannerAtTop ();
				_crossHair.SetActive (false);
				AdsManager.Instance.ShowUnityAddAndHeyzapp ();
				// A timeScale of 0 freezes scaled time, so pending Invoke calls such as
				// ShowMClearedPanel wait until the game resumes.
				Time.timeScale = 0;
			} else {
				AdsManager.Instance.HideBanner ();
				_crossHair.SetActive (true);
				Time.timeScale = 1;
			}

			clickSound ();
			if (isPaused == true) {

			}
		} else {
			// In Level_TLC_5, pausing toggles only while level5MC_GO is inactive. This branch also
			// toggles the joystick but makes no ad or crosshair calls.
			if (level5MC_GO.activeInHierarchy == false) {
				isPaused = !isPaused;
				pausedPanel.SetActive (isPaused);
				GamePlayBtnPanel.SetActive (!isPaused);
				joystickGO.SetActive (!isPaused);
				if (areaCleared) {
					distanceText.SetActive (!isPaused);
					ArrowHead.SetActive (!isPaused);
				}
				if (radarParent) {
					radarParent.SetActive (!isPaused);
				}


				if (isPaused) {
					Time.timeScale = 0;
				} else {
					Time.timeScale = 1;
				}

				clickSound ();
				if (isPaused == true) {

				}
		 	}
		}
	}
    //*************************** restart ***************************
    public void RestartClicked()
    {
        clickSound();
        // Reloading the current scene by index runs Start again, which resets the static flags.
        Application.LoadLevel(Application.loadedLevel);
    }
    //*************************** main menu ***************************
    public void MainMenuClicked()
	{
        clickSound();
        Application.LoadLevel("MainMenu 1");
	}
	//*************************** next ***************************
	public void NextClicked()
	{
		
		// Next moves from level 1 to 2, 2 to 3, 3 to 4 and 4 to 5. In Level_TLC_5 no branch
		// matches and the button does nothing. A non-null asyncvar ignores further taps.
		if (Application.loadedLevelName == "Level_TLC_1") {
			if (asyncvar == null) {
				clickSound ();
				loadingRotator.SetActive (true);
				LoadLevel ("Level_TLC_2");
			}
		} else if (Application.loadedLevelName == "Level_TLC_2") {
			if (asyncvar == null) {
				clickSound ();
				loadingRotator.SetActive (true);
				LoadLevel ("Level_TLC_3");
			}
		} else if (Application.loadedLevelName == "Level_TLC_3") {
			if (asyncvar == null) {
				clickSound ();
				loadingRotator.SetActive (true);
				LoadLevel ("Level_TLC_4");
			}
		} else if (Application.loadedLevelName == "Level_TLC_4") {
			if (asyncvar == null) {
				clickSound ();
				loadingRotator.SetActive (true);
				LoadLevel ("Level_TLC_5");
			}
		}
	}
	//*************************** show mission failed panel ***************************
	void ShowMFpanel()
	{
		isMFailed = true;
		missionFailedPanel.SetActive(isMFailed);
		missionClearPanel.SetActive(!isMFailed);
		_crossHair.SetActive (false);
		if (areaCleared) {
			distanceText.SetActive(!isMFailed);
			ArrowHead.SetActive(false);
		}
		// isMFailed is true here, so this turns the typing sound object off.
		typingSoundGO.SetActive(!isMFailed);
		// Writing the key marks first-run help as done, so later Start calls skip
		// HelpGameObjectOn.
		if (!PlayerPrefs.HasKey ("FirstTimeInstall")) {
			PlayerPrefs.SetString ("FirstTimeInstall", "False");
		}
		// The guard matters because Update schedules this method repeatedly after death; only the
		// first call shows ads.
		if (isGameOverAdsCall == false) {
			
			AdsManager.Instance.ShowBannerAtTop ();
			isGameOverAdsCall = true;
			AdsManager.Instance.ShowUnityAddAndHeyzapp ();
			if (PlayerPrefs.GetString ("AdsFree") == "False") {
			}
		}
	}
	//*************************** show mission cleared panel ***************************
	void ShowMClearedPanel()
	{
		// Setting isMCleared stops Escape from pausing in Update.
		isMCleared = true;
		if (HintForPlayerMissionCompletion) {
			HintForPlayerMissionCompletion.SetActive (false);
		}
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			StampSoundGO.SetActive (true);
		}
		_crossHair.SetActive (false);
		missionClearPanel.SetActive (isMCleared);
		GamePlayBtnPanel.SetActive(!isMCleared);
		missionFailedPanel.SetActive(!isMCleared);
		if (areaCleared) {
			distanceText.SetActive(!isMCleared);
			ArrowHead.SetActive(!isMCleared);
		}
		if (radarParent) {
			radarParent.SetActive (!isMCleared);
		}
		secondCrossHair.SetActive (!isMCleared);	
		gamePlayMusic.GetComponent<AudioSource>().volume = 0.7f;
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			
		}
		// This only reacts if Escape is released in the same frame that this invoked call runs.
		if (Input.GetKeyUp (KeyCode.Escape) && asyncvar == null) {
			Application.LoadLevel ("MainMenu 1");
		}
		// Update invokes this every frame near the destination, so the guard keeps ads to one
		// round per scene.
		if (isGameCompleteAdsCall == false) {
			isGameCompleteAdsCall = true;
			AdsManager.Instance.ShowBannerAtTop ();
			AdsManager.Instance.ShowUnityAddAndAdmob ();
			Invoke ("ShowMissionCompleteADs",0);
		}
		// Stores a per-level clear flag, for example "level3Clear" = "true" in Level_TLC_3. It is
		// written on every call with the same value.
		if (Application.loadedLevelName == "Level_TLC_1") {
			PlayerPrefs.SetString ("level1Clear", "true");
		} else if (Application.loadedLevelName == "Level_TLC_2") {
			PlayerPrefs.SetString ("level2Clear", "true");
		} else if (Application.loadedLevelName == "Level_TLC_3") {
			PlayerPrefs.SetString ("level3Clear", "true");
		} else if (Application.loadedLevelName == "Level_TLC_4") {
			PlayerPrefs.SetString ("level4Clear", "true");
		} else if (Application.loadedLevelName == "Level_TLC_5") {
			PlayerPrefs.SetString ("level5Clear", "true");
		}
    }
	//******************** radar button clicked ***********************
	public void RadarClicked() 	{
		
		// Only the flag flips; nothing else in this class reads isRadarFullScreen.
		isRadarFullScreen = !isRadarFullScreen;
		if (isRadarFullScreen == true)
		{
		}
	}
	//***************** Click Sound ***************
	public void clickSound() {
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			// Volume scale 2 doubles the clip's volume relative to the AudioSource. An AudioSource
			// is needed on this same object.
			GetComponent<AudioSource>().PlayOneShot (btnClickSound, 2f);
		}
	}
	void HelpGameObjectOn(){
		if (helpGameObject) {
			helpGameObject.SetActive (true);
		}
	}
	void ShowMissionCompleteADs(){
	}
	public void Level1Load(){
		clickSound ();
		Application.LoadLevel ("Level_TLC_1");
	}
	public void Level2Load(){
		clickSound ();
		Application.LoadLevel ("Level_TLC_2");
	}
	public void Level3Load(){
		clickSound ();
		Application.LoadLevel ("Level_TLC_3");
	}
	public void Level4Load(){
		clickSound ();
		Application.LoadLevel ("Level_TLC_4");
	}
	public void Level5Load(){
		clickSound ();
		Application.LoadLevel ("Level_TLC_5");
	}
	void TurnOnFollowSound(){
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			FollowSoundGO.SetActive (true);
		}
	}
	public void LoadLevel(string name)
	{
		// LoadLevelAsync switches scenes itself when loading ends; the non-null asyncvar blocks
		// any second NextClicked load.
		asyncvar = Application.LoadLevelAsync(name);
		Load();
	}

	IEnumerator Load()
	{
		// Yielding an AsyncOperation suspends the coroutine until the load completes.
		yield return asyncvar;
	}
}
