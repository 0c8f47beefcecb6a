/*
 * Slides the object toward a left or right target point while the player holds an on-screen
 * control. In the Windows editor the controls are GUI buttons, and elsewhere they are touch
 * rectangles. OnGUI sets the moveLeft and moveRight flags, and Update moves the object, turns the
 * movement sound on or off, and clears a flag once its target is reached. Arrow and glow objects
 * show which way the object can still go.
 */
using UnityEngine;

public class movment : MonoBehaviour
{
	bool moveRight;
	bool moveLeft;
	bool moveToCenter;
	public GameObject Ltarget,Rtarget,Ctarget;
	/// <summary>
	/// Touch zones built once in Start from the screen size at that moment.
	/// </summary>
	Rect rightRect,leftRect;
	public Texture rightTex,leftTex;
	public GUISkin mySkin;
	public GameObject leftGlow,RightGlow,leftArrow,RightArrow;

	void Start ()
	{
		moveRight = false;
		moveLeft = false;

		// Height also uses Screen.width, so the zones are nearly square. For example, at 1920x1080
		// the right zone starts at (1766.4, 453.6) and is 124.8 by 134.4 pixels.
		rightRect=new Rect(Screen.width*0.92f,Screen.height*0.42f,Screen.width*0.065f,Screen.width*0.07f);
		leftRect=new Rect(Screen.width*0.085f,Screen.height*0.42f,Screen.width*0.065f,Screen.width*0.07f);
	}
	
	void Update ()
	{
		if(moveLeft)
		{
			// Moves at 0.5 units per second, independent of frame rate. MoveTowards stops exactly
			// on the target, so the zero-distance checks below are reached.
			transform.position=Vector3.MoveTowards(transform.position,Ltarget.transform.position,0.5f*Time.deltaTime);

			// The sound object is looked up by name on every frame of movement and must exist in
			// the scene.
			if(PlayerPrefs.GetString("SoundOn") == "True")
				GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = true;
		}
		if(moveRight)
		{
			transform.position=Vector3.MoveTowards(transform.position,Rtarget.transform.position,0.5f*Time.deltaTime);
			
			if(PlayerPrefs.GetString("SoundOn") == "True")
			GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = true;
		}
		if(moveToCenter)
		{
			transform.position=Vector3.MoveTowards(transform.position,Ctarget.transform.position,0.5f*Time.deltaTime);
			
			if(PlayerPrefs.GetString("SoundOn") == "True")
			GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = true;
		}

		if(!moveLeft&&!moveRight)
		{
			GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = false;
		}
		
		
		// On reaching the right target, that direction stops and its arrow and glow are hidden
		// until the opposite control is used.
		if((transform.position-Rtarget.transform.position).sqrMagnitude<=0)
		{
			moveRight=false;
			RightArrow.SetActive (false);
			RightGlow.SetActive (false);
		}
		if((transform.position-Ltarget.transform.position).sqrMagnitude<=0)
		{
			moveLeft=false;
			leftArrow.SetActive (false);
			leftGlow.SetActive (false);
		}	
		if((transform.position-Ctarget.transform.position).sqrMagnitude<=0)
		{
			moveToCenter=false;
		}


		
	}
	void OnGUI()
	{

		// Mouse buttons are used only when running in the Windows editor. Every other platform
		// uses touches.
		if (Application.platform == RuntimePlatform.WindowsEditor) {

			if (GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.20f, Screen.width * 0.065f, Screen.width * 0.07f), "Left")) {
				RightArrow.SetActive (true);
				RightGlow.SetActive (true);
				print ("distance from left: " + (transform.position - Ltarget.transform.position).sqrMagnitude);
				if (((int)((transform.position - Ltarget.transform.position).sqrMagnitude)) >= 0) {
					moveRight = false;
					moveLeft = true;
				}
			} else if (GUI.Button (new Rect (Screen.width * 0.9f, Screen.height * 0.3f, Screen.width * 0.065f, Screen.width * 0.07f), "Right")) {
				leftArrow.SetActive (true);
				leftGlow.SetActive (true);
				print ("distance from right: " + (transform.position - Rtarget.transform.position).sqrMagnitude);
				if (((int)((transform.position - Rtarget.transform.position).sqrMagnitude)) >= 0) {
					moveRight = true;
					moveLeft = false;
				}
			} else {
				moveRight = false;
				moveLeft = false;
			}

		} else {
			// Touch movement is disabled while the gun is zoomed. Both flags are cleared on every
			// GUI call, so movement lasts only while a finger stays inside a zone.
			if (Gun.gunIsZoomed == false) {
				moveRight = false;
				moveLeft = false;
				for (int i = 0; i < Input.touchCount; i++) {
					if (rightRect.Contains (Input.GetTouch (i).position) && Input.touchCount > 0) {
						if (((int)((transform.position - Rtarget.transform.position).sqrMagnitude)) >= 0) {
							moveRight = true;
							moveLeft = false;
							RightArrow.SetActive (true);
							RightGlow.SetActive (true);
							leftArrow.SetActive (true);
							leftGlow.SetActive (true);
						}
					}
				}
				// The left loop runs after the right one, so if touches fall in both zones, the
				// left direction wins.
				for (int i = 0; i < Input.touchCount; i++) {
					if (leftRect.Contains (Input.GetTouch (i).position) && Input.touchCount > 0) {
						if (((int)((transform.position - Ltarget.transform.position).sqrMagnitude)) >= 0) {
							moveRight = false;
							moveLeft = true;
							leftArrow.SetActive (true);
							leftGlow.SetActive (true);
							RightArrow.SetActive (true);
							RightGlow.SetActive (true);
						}
					}
				}
			}
		
		}



	}

}
