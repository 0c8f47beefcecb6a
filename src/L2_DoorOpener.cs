/*
 * Opens the level-two door by enabling its Animator and activating the assistant trigger once the
 * player is within 1 unit and GameController_TLC reports the key collected.
 */
using UnityEngine;

public class L2_DoorOpener : MonoBehaviour {

	public GameObject FPSPlayerGO;
	Animator myAnimator;
	public GameObject generalAssistantTrigger;

	void Start () 
	{
		FPSPlayerGO = GameObject.Find ("!!!FPS Player");
		myAnimator = gameObject.GetComponent<Animator> ();
	}

	void Update () 
	{
		if (Vector3.Distance (transform.position, FPSPlayerGO.transform.position) < 1.0f && GameController_TLC.isKeyCollectedL2) 
		{
			myAnimator.enabled = true;
			generalAssistantTrigger.SetActive (true);
		}
	}
}
