/*
 * Runs a timed touch tutorial of four steps: left/right, zoom, aim and fire. Update adds
 * Time.deltaTime to myTimer, and OnGUI opens each step in its own window (2–4, 6–8, 10–12 and
 * 14–16 s), but only after the earlier steps are done. Each step calls gameStop, which sets
 * timeScale to 0, disables controls, hides the action camera and pauses audio. While frozen,
 * deltaTime is 0, so myTimer stays inside the window. A touch in the step's Rect sets its flag,
 * moves myTimer to just before the next window, and calls gameResume.
 */
using UnityEngine;

public class GamePlayHelp : MonoBehaviour {

	public GameObject actionCamera;
	bool activeActionCameraAtEnd;

	/// <summary>
	/// Hand positions are fractions of screen size taken at field initialization. On 1920×1080 the
	/// right hand starts at (1651.2, 523.8).
	/// </summary>
	Vector2 LeftRightHandRight = new Vector2(Screen.width * 0.86f, Screen.height * 0.485f);
	Vector2 LeftRightHandLeft = new Vector2(Screen.width * 0.09f, Screen.height * 0.485f);
	Vector2 zoomHand = new Vector2(Screen.width * 0.015f, Screen.height * 0.720f);
	Vector2 aimHand = new Vector2 (Screen.width * 0.33f, Screen.height * 0.40f);
	Vector2 fireHand = new Vector2 (Screen.width * 0.81f, Screen.height * 0.77f);

	float myTimer;

	bool goUp = true;
	bool goRight = true;

	bool leftRightDone = false;
	bool zoomDone = false;
	bool aimDone = false;
	bool fireDone = false;
	bool drawBlackBG;
	public Texture helpHandLeftRight;
	public Texture helpHandLeftLeft;
	public Texture helpHandZoom;
	public Texture helpHandAim;
	public Texture helpHandFire;
	public Texture blackBG;
	public Texture arrow;
	float alterTimer;
	bool alterTexture;
	Rect rightRect;
	Rect leftRect;
	Rect zoomRect;
	Rect fireRect;
	Rect AimRect;
	public Texture fireBtnTexture;


	public GameObject helpBG;
	GameObject Sniper;
	FPSInputController controlsScript;

	void Start(){
		// Records whether the action camera was on, so gameResume turns it back on only in that
		// case.
		if (actionCamera.activeInHierarchy == true) {
			activeActionCameraAtEnd = true;
		}

		// Touch hit areas. On 1920×1080, rightRect is x 1766.4, y 453.6, width 124.8, height
		// 134.4; both sizes come from width.
		rightRect = new Rect (Screen.width*0.92f, Screen.height*0.42f, Screen.width*0.065f, Screen.width * 0.070f);
		leftRect = new Rect (Screen.width * 0.085f, Screen.height * 0.420f, Screen.width * 0.065f, Screen.width * 0.070f);
		zoomRect = new Rect (Screen.width * 0.000f, Screen.height * 0.200f, Screen.width * 0.070f, Screen.height * 0.600f);
		AimRect = new Rect (Screen.width * 0.150f, Screen.height * 0.000f, Screen.width/1.5f, Screen.height);
		// Screen.width/8 is integer division: 1366/8 gives 170, not 170.75.
		fireRect = new Rect (Screen.width*0.850f, Screen.height*0.050f, Screen.width/8, Screen.width/8);
		leftRightDone = false;
		zoomDone = false;
		aimDone = false;
		fireDone = false;

		// controlsScript is null-checked in gameStop and gameResume before use.
		Sniper = GameObject.Find ("Player");
		controlsScript = Sniper.GetComponent<FPSInputController> ();
	
	}

	void Update(){
		// Time.deltaTime is 0 while timeScale is 0, so the timer holds still during a frozen step.
		myTimer += Time.deltaTime;
	}

	void OnGUI(){
		// Each window also requires the earlier flags. For example, the zoom step at 7 s shows
		// only when leftRightDone is true.
		if (myTimer > 2.0f && myTimer < 4.0f) {
			if (leftRightDone == false) {
				ForLeftRightClicks ();
			}
		}
		if (myTimer > 6.0f && myTimer < 8.0f &&  leftRightDone == true) {
			if (zoomDone == false) {
				ForZoomPointer ();
			}
		}
		if (myTimer > 10.0f && myTimer < 12.0f && leftRightDone == true && zoomDone == true) {
			if (aimDone == false) {
				ForAimPurpose ();
			}
		}
		if (myTimer > 14.0f && myTimer < 16.0f && leftRightDone == true && zoomDone == true && aimDone == true) {
			if (fireDone == false) {
				ForFirePointer ();
			}
		}

	}

	/// <summary>
	/// Called on every OnGUI pass while a step is active, so the freeze and the hidden camera are
	/// applied again each time.
	/// </summary>
	void gameStop(){
		if (actionCamera.activeInHierarchy == true) {
			actionCamera.SetActive (false);
			Time.timeScale = 0;
		} else {
			Time.timeScale = 0;
		}
		if (controlsScript) {
			controlsScript.enabled = false;
		}
		if (GameController.isPause == false) {
			GUI.DrawTexture (new Rect (Screen.width * 0.865f, Screen.height * 0.790f, Screen.width * 0.1f, Screen.width * 0.1f), fireBtnTexture);
		}
	}

	void gameResume(){
		if (activeActionCameraAtEnd == true) {
			actionCamera.SetActive (true);
		}
		AudioListener.pause = false;
		Time.timeScale = 1;
		if (controlsScript) {
			controlsScript.enabled = true;
		}
		helpBG.SetActive (false);
	}

	void ForLeftRightClicks(){
		AudioListener.pause = true;
		gameStop ();
		helpBG.SetActive (true);
		if (alterTexture == true) {
			if (GameController.isPause == false) {
				GUI.DrawTexture (new Rect (LeftRightHandRight.x, LeftRightHandRight.y, Screen.width * 0.12f * 0.85f, Screen.width * 0.12f), helpHandLeftRight);
			}
		} else {
			if (GameController.isPause == false) {
				GUI.DrawTexture (new Rect (LeftRightHandLeft.x, LeftRightHandLeft.y, Screen.width * 0.12f * 0.85f, Screen.width * 0.12f), helpHandLeftLeft);
			}
		}

		// System.DateTime.Now.Second is wall-clock time, so it keeps working while timeScale is 0.
		// The hand shown alternates each second.
		alterTexture = System.DateTime.Now.Second % 2 == 0;

		// A touch in either side Rect finishes the step. Setting myTimer to 5 places it one second
		// before the 6 s zoom window once time runs again.
		for (int i = 0;i < Input.touchCount;i++) {
			
			if (rightRect.Contains (Input.GetTouch (i).position) && Input.touchCount > 0) {
				leftRightDone = true;
				myTimer = 5.0f;
				gameResume ();
			}
		}

		for (int i = 0;i < Input.touchCount;i++) {

			if (leftRect.Contains (Input.GetTouch (i).position) && Input.touchCount > 0) {
				leftRightDone = true;
				myTimer = 5.0f;
				gameResume ();
			}
		}
	}



	void ForZoomPointer(){
		AudioListener.pause = true;
		gameStop ();
		helpBG.SetActive (true);
		if (zoomDone == false && GameController.isPause == false) {
			GUI.DrawTexture (new Rect (zoomHand.x, zoomHand.y, Screen.width * 0.12f * 0.85f, Screen.width * 0.12f), helpHandZoom);
		}
		AnimateZoomHand ();
	}


	void ForAimPurpose(){
		helpBG.SetActive (true);
		AudioListener.pause = true;
		gameStop ();
		if (aimDone == false && GameController.isPause == false) {
			GUI.DrawTexture (new Rect (aimHand.x, aimHand.y, Screen.width * 0.12f * 0.85f, Screen.width * 0.12f), helpHandAim);
		}
		AnimateAimHand ();

	}

	void ForFirePointer(){
		AudioListener.pause = true;
		gameStop ();
		if (fireDone == false && GameController.isPause == false) {
			if (System.DateTime.Now.Second % 2 == 0)
			{
				GUI.DrawTexture (new Rect (fireHand.x, fireHand.y, Screen.width * 0.135f * 0.85f, Screen.width * 0.135f), helpHandFire);
			}
		}

		// Finishing the fire step writes FirstTime and leaves myTimer alone; with every flag set,
		// no later window opens.
		for (int i = 0;i < Input.touchCount;i++) {
			if (fireRect.Contains (Input.GetTouch (i).position) && Input.touchCount > 0) {
				fireDone = true;
				PlayerPrefs.SetString ("FirstTime", "False");
				gameResume ();
			}
		}
	}
		


	void AnimateLeftToRight(){
		LeftRightHandRight.x += Screen.width * 0.002f;
		LeftRightHandRight.y -= Screen.height * 0.002f;

		if (LeftRightHandRight.x > Screen.width * 0.87f && LeftRightHandRight.y < Screen.height * 0.45f) {
			LeftRightHandRight.x = Screen.width * 0.85f;
			LeftRightHandRight.y = Screen.height * 0.50f;
		}

	}

	void AnimateZoomHand(){
		if (goUp == true) {
			// OnGUI can run several times per frame, once per GUI event, and each run moves the
			// hand 1% of the height. On 1080 pixels that is 10.8 px, bouncing between 0.2 and 0.72
			// of the height.
			zoomHand.y -= Screen.height * 0.01f;
		} else {
			zoomHand.y += Screen.height * 0.01f;
		}

		if (zoomHand.y < Screen.height * 0.2f) {
			goUp = false;
		} 
		if (zoomHand.y > Screen.height * 0.72f ){
			goUp = true;
		}
		for (int i = 0;i < Input.touchCount;i++) {
			
			if (zoomRect.Contains (Input.GetTouch (i).position) && Input.touchCount > 0) {
				zoomDone = true;
				myTimer = 9.0f;
				gameResume ();
			}
		}
	}

	void AnimateAimHand(){
		if (goRight == true) {
			// The aim hand moves 2% of the width per call and reverses below 0.20 and above 0.65
			// of the width.
			aimHand.x += Screen.width * 0.020f;
		} else {
			aimHand.x -= Screen.width * 0.020f;
		}

		if (aimHand.x < Screen.width * 0.20f) {
			goRight = true;
		} 
		if (aimHand.x > Screen.width * 0.650f ){
			goRight = false;
		}

		for (int i = 0;i < Input.touchCount;i++) {
			
			// AimRect starts at 0.15 of the width, spans width/1.5 and covers the full height, so
			// most touches finish this step.
			if (AimRect.Contains (Input.GetTouch (i).position) && Input.touchCount > 0) {
				aimDone = true;
				myTimer = 13.0f;
				gameResume ();
			}
		}
	}


}
