/*
 * Plays the level-end sequence. The player's controls and HUD are hidden at once. Timers then swap
 * to the mission-complete camera with the helicopter flying off, play the final chat, and at 18 s
 * mark the mission cleared and show the complete screen.
 */
using UnityEngine;

public class OnCompleteLevel5 : MonoBehaviour {

	public GameObject FaderGO;
	public GameObject MC_CameraGO;
	public GameObject FPSPlayerGO;
	public GameObject weapons;
	public GameObject joystickGO;
	public GameObject Heli;
	public GameObject missionCompleteCanvas;
	private bool isFly;
	private GameObject crossHairClone;
	public GameObject radar;
	public GameObject arrowHeadGO;
	public GameObject crossHairGO;
	public GameObject heliPos_MC;
	public GameObject gamePlayCanvas;
	public GameObject BGMusic;

	public GameObject FinalChatAudio;


	// Use this for initialization
	void Start () {
	
		FaderGO.SetActive(true);
		Invoke("MC_CameraGOActive",2.70f);
		Invoke("PlayFinalAudioChat",4f);
		Invoke("MissionComplete",18f);


		// The crosshair clone is found by name, so it must exist when this starts.
		crossHairClone=GameObject.Find("Crosshair(Clone)");
		FPSPlayerGO.SetActive(false);
		weapons.SetActive(false);
	    joystickGO.SetActive(false);
		crossHairClone.SetActive(false);
		crossHairGO.SetActive(false);
		arrowHeadGO.SetActive(false);
		radar.SetActive(false);
		
	}
	
	// Update is called once per frame
	void Update () {

		if(isFly)
		{
			// The move is in local space: the helicopter climbs 0.5 units and moves 5 units back
			// along its own z per second. isFly is never cleared, so this keeps running.
			Heli.transform.Translate(0,Time.deltaTime*0.5f,-Time.deltaTime*5);
			MC_CameraGO.transform.Translate(Time.deltaTime*0.01f,Time.deltaTime*0.01f,0);
		}


	}

	void MC_CameraGOActive()
	{
		isFly=true;
		Heli.transform.position=heliPos_MC.transform.position;
		Heli.transform.rotation=heliPos_MC.transform.rotation;
		gamePlayCanvas.SetActive(false);
		MC_CameraGO.SetActive(true);
		Heli.GetComponent<AudioSource>().volume=0.2f;
		BGMusic.SetActive(false);



	}

	void PlayFinalAudioChat()
	{
		FinalChatAudio.SetActive(true);
	}

	void MissionComplete()
	{
		GameController_TLC.isMCleared=true;
		missionCompleteCanvas.SetActive(true);
	}



}
