/*
 * Runs the level-end sequence. The player, controls and HUD are hidden at once. Timers then switch
 * to the helicopter view at 2.7 s, set the shared bomb flag at 6 s and show the complete screen at
 * 8.5 s.
 */
using UnityEngine;

public class OnCompletionLevel3 : MonoBehaviour {
	
	public GameObject FPSPlayerGO;
	public GameObject weapons;
	public GameObject joystickGO;
	public GameObject MC_Camera;
	public GameObject faderGO;
	public GameObject heliView;
	public GameObject missionCompleteCanvas;
	public GameObject heli;
	private GameObject crossHairClone;
	public GameObject bombBeep;
	private bool isFlyUp=true;
	public GameObject radar;
	public GameObject arrowHeadGO;
	public GameObject crossHairGO;
	
	// Use this for initialization
	void Start () {
		
		
		crossHairClone=GameObject.Find("Crosshair(Clone)");
		FPSPlayerGO.SetActive(false);
		weapons.SetActive(false);
	    joystickGO.SetActive(false);
		faderGO.SetActive(true);
		crossHairClone.SetActive(false);
		bombBeep.SetActive(false);
		crossHairGO.SetActive(false);
		arrowHeadGO.SetActive(false);
		radar.SetActive(false);
		
		Invoke("ActiveNewCamera",2.70f);
		Invoke("ExplodeBombs",6);
		Invoke("MissionComplete",8.5f);
		
		Invoke("isFlyUpFalse",17f);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// The camera rises from Start, even before it is activated, at 2 units per second until
		// isFlyUp is cleared at 17 s, which is 34 units in all.
		if(isFlyUp)
		{
			MC_Camera.transform.Translate(0,Time.deltaTime*2f,0);

		}
		
	}
	
	void ActiveNewCamera()
	{
		
		MC_Camera.SetActive(true);
		heli.SetActive(false);
		heliView.SetActive(true);
		
		
	}
	
	void ExplodeBombs()
	{
		
		GameController_TLC.mission3CompleteBombStart=true;
	}
	
	void MissionComplete()
	{

		GameController_TLC.isMCleared=true;
		missionCompleteCanvas.SetActive(true);
	}
	
	void isFlyUpFalse()
	{
		isFlyUp=false;
	}
}
