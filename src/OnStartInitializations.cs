using UnityEngine;

/// <summary>
/// Undoes pause state a previous scene left: time, audio, first fire.
/// </summary>
public class OnStartInitializations : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	

		Time.timeScale=1;
		FPSInputController.firstFire=false;

	}
	void Start ()
	{
		AudioListener.pause=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
