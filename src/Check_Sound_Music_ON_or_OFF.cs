using UnityEngine;

public class Check_Sound_Music_ON_or_OFF : MonoBehaviour {

	public bool iAmSound;
	public bool iAmMusic;
	public bool destroyWhenPlayerDies;

	// Use this for initialization
	void Start () {

		if (iAmSound &&  PlayerPrefs.GetString ("SoundOn") == "True") { 

			GetComponent<AudioSource> ().enabled = true;
			return;
		}

		if (iAmMusic && PlayerPrefs.GetString ("MusicOn") == "True") {


			GetComponent<AudioSource> ().enabled = true;
			return;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
		if (GameController_TLC.isPlayerHealthEnded && destroyWhenPlayerDies) { 

			Destroy (GetComponent<AudioSource> ());

		}
	}
}
