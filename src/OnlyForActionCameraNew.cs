using UnityEngine;

public class OnlyForActionCameraNew : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Keeps the AudioListener in step with this camera's enabled state.
		if(!gameObject.GetComponent<Camera>().enabled)
		{
			gameObject.GetComponent<AudioListener>().enabled=false;
		}
		else
		{
			gameObject.GetComponent<AudioListener>().enabled=true;
		}

	}
}
