/*
 * Runs one mission scene. It equips the gun chosen in saved preferences, reads player health from
 * the health bar's horizontal scale every frame, and decides whether the mission is complete or
 * failed. The static flags (isGameOver, isMissionComplete, isPause, prisonerDead and the two
 * failure reasons) are public, so other scripts can read or set them, and Start resets them
 * because statics outlive a scene reload. Update drives the flow: clearing every "EnemyRoot"
 * object leads through AllEnemiesDead to MissionComplete, while zero health leads to
 * MissionFailed, then HideGun, then missionFailedGUI through timed Invoke calls. The Level9 scene
 * also needs PrisonerAI.lockBroken, and each outcome credits the saved "TotalCash" once.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

/// <summary>
/// Set when health reaches zero; it blocks pausing, the completion branch and the HUD counter
/// refresh.
/// </summary>
public static bool isGameOver;
public static bool isMissionComplete;
/// <summary>
/// Next slot that TempGunChangerButton shows; kept within 1 to 10.
/// </summary>
public int indexOfCurrentGun = 1;
/// <summary>
/// Awake uses slots 3, 4, 7, 8 and 9 and the gun changer reaches slot 10, so at least 11 entries
/// are needed.
/// </summary>
public GameObject[] allGuns;
/// <summary>
/// Health bar x-scale times 100, truncated: a scale of 0.734 gives 73.
/// </summary>
public static int PlayerHealth;
GameObject healthBar;

//Canvases
public GameObject DialogueCanvas;
public GameObject GamePlayCanvas;

//Pause Option
public static bool isPause;

//Menu
public GameObject PauseMenu;

//MIssions Failed/Complete Menu
public GameObject MissionCompleteMenu;
public GameObject MissionFailedMenu;

GameObject Sniper;

FPSInputController controlsScript; 

GameObject ActionCameraGO;

public GameObject[] envSoundsGO;

public GameObject PrisonerShowingCameraMC;

GameObject enemyCounterGO;
GameObject bulletsCounterGO;
public AudioClip buttonClick;
public GameObject deathCamera;

/// <summary>
/// HideGun uses this flag and isMissionFailedPrisonerKilled to pick the failure camera, and picks
/// deathCamera when both are false.
/// </summary>
public static bool isMissionFailedUnKilled; // To show result
public static bool isMissionFailedPrisonerKilled; 

public GameObject healthDecreaserGO;
public GameObject heliShowingCamera;
public GameObject PrisonerShowingCamera;

public GameObject ArmourBarBG;
public GameObject ArmourBarFG;

public GameObject noOfKits;
public GameObject healthIncreaserBtn;
GameObject lowHealthGO;
/// <summary>
/// Results multiply this by 50 for score and by 30 for coins.
/// </summary>
public int enemyKilled;
public static int levelScore;
public static int awardedCoins;
public GameObject MC_enemyKilledText;
public GameObject MC_scoreText;
public GameObject MC_rewardedCoinsText;
public GameObject MC_totalCoinsText;
public GameObject MC_bonusCoinsText;
/// <summary>
/// Update calls MissionComplete every frame while complete, so this guard lets TotalCash be
/// credited only once.
/// </summary>
bool MC_calculationsCalled;

public GameObject Mfailed_enemyKilledText;
public GameObject Mfailed_scoreText;
public GameObject Mfailed_rewardedCoinsText;
public GameObject Mfailed_totalCoinsText;
bool Mfailed_calculationsCalled;
/// <summary>
/// Counted once in Start and shown as the denominator on the failed screen, for example "4/10".
/// </summary>
int enemyTotalInThisMission;

public GameObject MC_lightsEffects;

public GameObject cinematicSound;

public GameObject Mfailed_spray;

public GameObject PrisonerKilledText;
public static bool prisonerDead;

public GameObject breakLockText;

/// <summary>
/// One-shot flags, so ads run once per outcome even though the outcome handlers repeat.
/// </summary>
bool isDeathAds = true;
bool isMissionClearAds = true;

void Awake ()
{
	// Hides the five selectable gun slots; below, "GunEquipped" 0 to 4 shows slot 7, 4, 9, 3 or 8,
	// and any other value leaves all five hidden.
	allGuns [7].SetActive (false);
	allGuns [4].SetActive (false);
	allGuns [9].SetActive (false);
	allGuns [3].SetActive (false);
    allGuns[8].SetActive(false);
	
	healthBar = GameObject.Find ("HealthBar");
	
	Sniper = GameObject.Find ("Player");
	controlsScript = Sniper.GetComponent (typeof(FPSInputController)) as FPSInputController;
	
	ActionCameraGO = GameObject.Find ("AS_ActionCamera");
	
	// Ambient sources are turned on only when "SoundOn" is exactly "True".
	if (PlayerPrefs.GetString ("SoundOn") == "True") {
		for (int i = 0; i < envSoundsGO.Length; i++) {
			envSoundsGO [i].GetComponent<AudioSource> ().enabled = true;
		}
	}
	
	// AudioListener.pause is global and PauseToggle sets it, so it has to be cleared on scene
	// entry.
	AudioListener.pause = false;
	
	enemyCounterGO = GameObject.Find ("EnemiesCounter");
	bulletsCounterGO = GameObject.Find("BulletsCounter");

	// GetInt returns 0 for a missing key, so a player with no saved armour also gets the armour
	// bars.
	if (PlayerPrefs.GetInt ("ArmourEquipped") == 0 ||
		PlayerPrefs.GetInt ("ArmourEquipped") == 1 ||
		PlayerPrefs.GetInt ("ArmourEquipped") == 2 ||
		PlayerPrefs.GetInt ("ArmourEquipped") == 3 ||
		PlayerPrefs.GetInt ("ArmourEquipped") == 4) {
			
			ArmourBarBG.SetActive (true);
			ArmourBarFG.SetActive (true);
			
		
			
		}
	
		lowHealthGO = GameObject.Find("LowHealthSound");
		
		
		if (PlayerPrefs.GetInt ("GunEquipped") == 0) {
			allGuns [7].SetActive (true);
		} else if (PlayerPrefs.GetInt ("GunEquipped") == 1) {
			allGuns [4].SetActive (true);
		} else if (PlayerPrefs.GetInt ("GunEquipped") == 2) {
			allGuns [9].SetActive (true);
		} else if (PlayerPrefs.GetInt ("GunEquipped") == 3) {
			allGuns [3].SetActive (true);
		} else if (PlayerPrefs.GetInt ("GunEquipped") == 4) {
			allGuns [8].SetActive (true);
		} 
		
	}
	

    // Use this for initialization
    void Start () {
		
		isGameOver = false;
		isMissionComplete = false;
		isPause = false;
		
		
		isMissionFailedUnKilled = false; 
		isMissionFailedPrisonerKilled = false;
		prisonerDead = false;
		

		// Enemies that appear after Start are not counted in this total.
		enemyTotalInThisMission = GameObject.FindGameObjectsWithTag ("EnemyRoot").Length;
		enemyKilled = 0; 
		levelScore = 0;
		awardedCoins = 0;
		MC_calculationsCalled = false;
		Mfailed_calculationsCalled = false;

	healthBar = GameObject.Find ("HealthBar");
		
	Sniper = GameObject.Find ("Player");
	controlsScript = Sniper.GetComponent (typeof(FPSInputController)) as FPSInputController;
		
	ActionCameraGO = GameObject.Find ("AS_ActionCamera");
		
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			for (int i = 0; i < envSoundsGO.Length; i++) {
				envSoundsGO [i].GetComponent<AudioSource> ().enabled = true;
			}
		}
		
		AudioListener.pause = false;
		
		enemyCounterGO = GameObject.Find ("EnemiesCounter");
	bulletsCounterGO = GameObject.Find("BulletsCounter");

	noOfKits.GetComponent<Text> ().text = "" + PlayerPrefs.GetInt ("TotalHealthKits");
	
	// The health kit button is only activated when at least one kit is saved.
	if (PlayerPrefs.GetInt ("TotalHealthKits") > 0) {
		healthIncreaserBtn.SetActive (true);
	}
	
	PlayerHealth = (int)(healthBar.GetComponent<RectTransform>().localScale.x * 100);
	
	
	 // Pausing sets timeScale to 0, and it stays that way into the next scene unless it is reset
	 // here.
	 Time.timeScale = 1f;
		
		
	}
	
	// Update is called once per frame
	void Update () {

	print("EnemyKilled: " + enemyKilled);
	// The bar's scale is the only source of health, so anything that shrinks the bar lowers
	// PlayerHealth.
	PlayerHealth = (int)(healthBar.GetComponent<RectTransform>().localScale.x * 100);	
	
	if (PlayerHealth <= 0) {
		isGameOver = true;	
	}
	
		// With no enemies left, the blood overlay is hidden and, outside Level9, AllEnemiesDead is
		// scheduled 4 s later to delay the result screen.
		if (GameObject.FindGameObjectsWithTag ("EnemyRoot").Length <= 0) {
	

			if (GameObject.Find ("OnScreenBloodEffect")) {
			GameObject.Find ("OnScreenBloodEffect").SetActive (false);
		}

		if (Application.loadedLevelName != "Level9") {

				Invoke("AllEnemiesDead",4f);

		}
		
		}

		// While complete, and not paused or over, input is switched off and MissionComplete runs
		// each frame; its internal flags keep the cash credit and the ads to one time each.
		if (isMissionComplete && !isPause && !isGameOver) {
		if(Application.loadedLevelName != "Level9")
		{
		
		 controlsScript.enabled = false;
		
		MissionComplete();
		}
	} 
	

 
	// The failure path repeats each frame while game over; MissionFailed schedules the camera and
	// menu steps.
	if (isGameOver && !isPause && !isMissionComplete) {
		controlsScript.enabled = false;
		MissionFailed();
		 
		 	Destroy(GameObject.Find("LowHealthSound"));
		
	}



	// In Level9, clearing the enemies only prompts the player to break the lock until
	// PrisonerAI.lockBroken is set.
	if (Application.loadedLevelName == "Level9" && GameObject.FindGameObjectsWithTag ("EnemyRoot").Length <= 0) {
		if(!PrisonerAI.lockBroken)
		{
			breakLockText.SetActive(true);
		}
		
	}
	
	
	
		// In Level9 this class never calls AllEnemiesDead, so the branch below waits on
		// isMissionComplete being set through its public static field.
		if (PrisonerAI.lockBroken && GameObject.FindGameObjectsWithTag ("EnemyRoot").Length <= 0) {
			
		if (GameObject.Find ("OnScreenBloodEffect")) {
				GameObject.Find ("OnScreenBloodEffect").SetActive (false);
			}
	
			
			if (isMissionComplete && !isPause && !isGameOver) {
		
				controlsScript.enabled = false;
				GamePlayCanvas.SetActive (false);
				
				// Shows the prisoner camera and delays the result screen by 4 s.
				Invoke("MissionComplete",4f);
				PrisonerShowingCameraMC.SetActive(true);
				
			}
		
			
			breakLockText.GetComponent<Text>().enabled = false;
			
		}


	if (prisonerDead && Application.loadedLevelName == "Level9") {
			PrisonerKilledText.SetActive(true);
		}




		// The HUD is hidden while the action camera renders, and comes back only during live play.
		if (ActionCameraGO) {
			if (ActionCameraGO.GetComponent<Camera> ().enabled) {
				GamePlayCanvas.SetActive (false);
			} else if (!ActionCameraGO.GetComponent<Camera> ().enabled) {
				
				if (!isPause && !isMissionComplete && !isGameOver) {
					GamePlayCanvas.SetActive (true);
				}
			}
		}

		// Escape toggles pause only before an outcome, and not while the action camera is
		// rendering.
		if (Input.GetKeyUp(KeyCode.Escape) && !isMissionComplete && !isGameOver) {
			
			if (ActionCameraGO) {
				if (!ActionCameraGO.GetComponent<Camera> ().enabled) {
				PauseToggle ();
					
			    }
				
			} else {
			PauseToggle ();
					
			    }

			

		}

		
	 
	// The counters stop updating once play is paused or finished, so the last values stay visible.
	if (!isGameOver && !isMissionComplete && !isPause) {
			enemyCounterGO.GetComponent<Text> ().text = "" + GameObject.FindGameObjectsWithTag ("EnemyRoot").Length;
		bulletsCounterGO.GetComponent<Text> ().text = "" + PlayerPrefs.GetInt("TotalBullets");
		}

		
	}
	

	
	public void RestartButton(){
	// Pausing sets timeScale to 0, and it has to be restored before the reload.
	Time.timeScale = 1f;
	Application.LoadLevel(Application.loadedLevel);

	}
	
	public void NextButton(){
		
		// Loads the next scene in build order.
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	void OnGUI()
	{
	}

	
	/// <summary>
	/// Invoked 4 s after the enemies are cleared; the flag set here makes the next Update frames
	/// call MissionComplete.
	/// </summary>
	void AllEnemiesDead()
	{
		isMissionComplete = true;
		MC_lightsEffects.SetActive(true);
	}

public void TempGunChangerButton() {

		// Cycles through allGuns slots 1 to 10, hiding the previous one (slot 10 after the wrap);
		// allGuns must hold at least 11 entries for index 10 to be valid.
		if (indexOfCurrentGun == 1) {
			allGuns [10].SetActive (false);
		}
		allGuns [indexOfCurrentGun - 1].SetActive (false);
		allGuns [indexOfCurrentGun].SetActive (true);
		indexOfCurrentGun++;

		// Trace: index 10 hides slot 9, shows slot 10 and becomes 11, which wraps to 1; the next
		// press hides slots 10 and 0 and shows slot 1.
		if (indexOfCurrentGun > 10) {
			indexOfCurrentGun = 1;
		}

	}
	
	/// <summary>
	/// Flips isPause and mirrors it onto the canvases, input, time scale, action camera and audio;
	/// the click plays while the listener is unpaused, whichever way the toggle goes.
	/// </summary>
	public void PauseToggle ()
	{

		
		isPause = !isPause;
		
		print("pause Adds");
	
	GamePlayCanvas.SetActive(!isPause);
		
	DialogueCanvas.SetActive(isPause);
	
			PauseMenu.SetActive (isPause);
		// Both result menus are hidden while paused and re-enabled on resume.
		MissionFailedMenu.SetActive(!isPause);
		MissionCompleteMenu.SetActive(!isPause);


		
		controlsScript.enabled = !isPause;
		
		if (isPause) 
		{
			AdsManager.Instance.ShowUnityAddAndHeyzapp();
			// Freezes physics, Invoke timers and animation until resume sets the scale back to 1.
			Time.timeScale = 0f;
		} 
		else if (!isPause) 
		{
			Time.timeScale = 1f;
		}
		
		if (ActionCameraGO) 
		{
			ActionCameraGO.SetActive(!isPause);
		}
		
		
		if (isPause) {
			
			clickSound ();
			if (ActionCameraGO)
			{
				ActionCameraGO.GetComponent<AudioListener> ().enabled = false;
			}
			AudioListener.pause = true;
			Invoke ("CallPauseAds",0f);
			
		} else {

			if (ActionCameraGO)
			{
				ActionCameraGO.GetComponent<AudioListener> ().enabled = true;
			}
			AudioListener.pause = false;
			clickSound ();
		}
	}
	
	/// <summary>
	/// Shows the completion menu, stops the ambient sound, credits cash once and fills in the
	/// results; with 6 kills the screen shows score 300, coins 180 and a bonus of 300, and
	/// TotalCash rises by 480.
	/// </summary>
	public void MissionComplete(){
		
		GamePlayCanvas.SetActive(!isMissionComplete);
	DialogueCanvas.SetActive(isMissionComplete);
	MissionCompleteMenu.SetActive(isMissionComplete);

		MissionFailedMenu.SetActive(!isMissionComplete);
			PauseMenu.SetActive(!isMissionComplete);
		
		
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
		cinematicSound.GetComponent<AudioSource>().enabled = true;
		}



	if (ActionCameraGO) 
		{
			ActionCameraGO.SetActive(!isMissionComplete);
		}
		
		// Both mission-complete sounds play only when "MusicOn" is "True".
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
		GameObject.Find("MissionCongratsLine").GetComponent<AudioSource>().enabled = true;
		Invoke ("CompleteMusic",0f);
		}
		for (int i = 0; i < envSoundsGO.Length; i++) {
			envSoundsGO [i].GetComponent<AudioSource> ().enabled = false;
		}
		

		MC_Calculations();
		

		MC_enemyKilledText.GetComponent<Text>().text = " " + enemyKilled;
		MC_scoreText.GetComponent<Text>().text = " " + (enemyKilled*50);
		MC_rewardedCoinsText.GetComponent<Text>().text = " " + (enemyKilled*30);
		MC_bonusCoinsText.GetComponent<Text>().text = " " + (300);

		GameObject.Find("LowHealthSound").GetComponent<AudioSource>().enabled = false;


		// Ads are requested on the first call only, because this method repeats each frame.
		if(isMissionClearAds)
		{
			isMissionClearAds = false;
			AdsManager.Instance.ShowUnityAddAndAdmob();
			Invoke ("CallCompleteAds", 0.1f);
		}
	
		if(MC_lightsEffects)
		MC_lightsEffects.SetActive(true);
		
		
		// Clear keys are the build index minus one (build index 2 saves "level1Clear"), so mission
		// N must sit at build index N+1.
		if( Application.loadedLevel == 2){
			
		PlayerPrefs.SetString("level1Clear","true");
			
		}
		

		if( Application.loadedLevel == 3)
		{
			
		PlayerPrefs.SetString("level2Clear","true");
			
		}
		

		if( Application.loadedLevel == 4)
		{
			
		PlayerPrefs.SetString("level3Clear","true");
			
		}
		

		 if( Application.loadedLevel == 5)
		 {
			
		PlayerPrefs.SetString("level4Clear","true");
			
		}
		

		 if( Application.loadedLevel == 6)
		 {
			
		PlayerPrefs.SetString("level5Clear","true");
			
		}
		

		 if( Application.loadedLevel == 7)
		 {
			
		PlayerPrefs.SetString("level6Clear","true");
			
		}
		

		 if( Application.loadedLevel == 8)
		 {
			
		PlayerPrefs.SetString("level7Clear","true");
			
		}
		

		 if( Application.loadedLevel == 9)
		 {
			
		PlayerPrefs.SetString("level8Clear","true");
			
		}
		

		 if( Application.loadedLevel == 10)
		 {
			
		PlayerPrefs.SetString("level9Clear","true");
			
		}
	}
	
	
	void CompleteMusic()
	{
		GameObject.Find("MissionCompleteSound").GetComponent<AudioSource>().enabled = true;
		
	}
	
	/// <summary>
	/// Hides the HUD and the completion menu, resets FPSInputController.firstFire, and starts the
	/// failure sequence with HideGun after 0.35 s.
	/// </summary>
	public void MissionFailed(){
		
			MissionCompleteMenu.SetActive(!isGameOver);

		GamePlayCanvas.SetActive(!isGameOver);
		
		if (ActionCameraGO) 
		{
			ActionCameraGO.SetActive(!isGameOver);
		}
		
		
		FPSInputController.firstFire = false ;
		
		Invoke("HideGun",0.35f);
		
		if(isDeathAds)
		{
			AdsManager.Instance.ShowUnityAddAndHeyzapp();
			isDeathAds = false;
		}
		
	}
	
	public void ReplayClicked(){

		clickSound();	
		
				
		Application.LoadLevel(Application.loadedLevel);
		
		
	}
	
	public void MenuClicked(){
		// Clears the global audio pause, because this can be reached from the paused menu.
		AudioListener.pause = false;
		clickSound();	
				
		Application.LoadLevel("LevelSelectionMapNew");
		
	}
	
	public void NextMission(){
		clickSound();
		 Application.LoadLevel (Application.loadedLevel + 1);
		
	}
	
	/// <summary>
	/// Shows the spray overlay, hides the M24_Gun object, and picks a camera from the failure
	/// flags; missionFailedGUI follows 3.5 s later, about 3.85 s after MissionFailed.
	/// </summary>
	public void HideGun(){
		
		
		Mfailed_spray.SetActive(true);
	
		if (GameObject.Find ("M24_Gun")) {
			GameObject.Find ("M24_Gun").SetActive (false);
		}
		
		if (!isMissionFailedUnKilled && !isMissionFailedPrisonerKilled) {
				deathCamera.SetActive (true);
			} else if (isMissionFailedUnKilled) {
				
				if(heliShowingCamera)
				heliShowingCamera.SetActive(true);
				
				
			} else if (isMissionFailedPrisonerKilled) 
			{
				if(PrisonerShowingCamera)
				PrisonerShowingCamera.SetActive (true);
			}
		
		
		Invoke("missionFailedGUI",3.5f);

		if(lowHealthGO)
		{
			lowHealthGO.GetComponent<AudioSource>().enabled = false;
		}
		
		
	}
	
	public void clickSound(){
           // The click plays only when "SoundOn" is "True", at a volume scale of 2.
           if(PlayerPrefs.GetString ("SoundOn") == "True") {
		GetComponent<AudioSource>().PlayOneShot (buttonClick, 2F);
           }
	}
	
	public void CallPauseAds(){
	}

	
	public void CallOverAds(){
	}
	
	public void CallCompleteAds(){
	}
	
	
	/// <summary>
	/// Shows the failed menu and results; with 4 of 10 enemies killed it shows "4/10", score 200
	/// and coins 120, and TotalCash rises by 120 only once.
	/// </summary>
	public void missionFailedGUI(){
	DialogueCanvas.SetActive(isGameOver);
	MissionCompleteMenu.SetActive(!isGameOver);
	MissionFailedMenu.SetActive(isGameOver);

			PauseMenu.SetActive(!isGameOver);
		
		Mfailed_Calculations();
		
		
		Mfailed_enemyKilledText.GetComponent<Text>().text = " " + enemyKilled +"/"+ enemyTotalInThisMission;
		Mfailed_scoreText.GetComponent<Text>().text = " " + (enemyKilled*50);
		Mfailed_rewardedCoinsText.GetComponent<Text>().text = " " + (enemyKilled*30);
		
		if(isDeathAds)
		{
			isDeathAds = false;
			Invoke ("CallOverAds", 0.1f);
		}
	}
	
	/// <summary>
	/// A win adds 30 per kill plus a fixed bonus of 300 to TotalCash, then shows the new total.
	/// </summary>
	void MC_Calculations()
	{
	if (!MC_calculationsCalled)
	{
	
	PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash") + ((enemyKilled*30) + 300));
	MC_totalCoinsText.GetComponent<Text>().text = " " + PlayerPrefs.GetInt("TotalCash");	
	MC_calculationsCalled = true;
	}
}
	
	
	/// <summary>
	/// A loss adds only 30 per kill, with no bonus.
	/// </summary>
	void Mfailed_Calculations()
	{
	if (!Mfailed_calculationsCalled)
	{
	
	PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash") + ((enemyKilled*30)));
	Mfailed_totalCoinsText.GetComponent<Text>().text = " " + PlayerPrefs.GetInt("TotalCash");	
	
	Mfailed_calculationsCalled = true;
	
	}
}
	
	
	
	
	
	/// <summary>
	/// A kit is used only when the bar is at or below 0.85, so adding 0.166 caps it near 1.016;
	/// from 0.3 it rises to 0.466, which silences the low-health sound but keeps the button
	/// animating while kits remain.
	/// </summary>
	public void IncreaseHealthBtn(){
		
		if( healthBar.GetComponent<RectTransform>().localScale.x <= 0.85f && PlayerPrefs.GetInt("TotalHealthKits") > 0)
			{
				
			 
			
			healthBar.GetComponent<RectTransform>().localScale += new Vector3(0.166f,0,0);
			
			
			PlayerPrefs.SetInt("TotalHealthKits",PlayerPrefs.GetInt("TotalHealthKits") - 1);
			noOfKits.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("TotalHealthKits");
			
			if( healthBar.GetComponent<RectTransform>().localScale.x > 0.38f )
			{
				lowHealthGO.GetComponent<AudioSource>().enabled = false;
			}
			
			// The button's animator stops once health passes half or no kits are left.
			if( healthBar.GetComponent<RectTransform>().localScale.x > 0.5f || PlayerPrefs.GetInt("TotalHealthKits") <= 0)
				{	
				
				healthIncreaserBtn.GetComponent<Animator>().enabled = false;
				healthIncreaserBtn.GetComponent<Image>().color = new Color(255,255,255,255);
				
			}
			
			}
		
		}
	
}
