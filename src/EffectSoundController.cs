using UnityEngine;

public class EffectSoundController : MonoBehaviour {

	// Use this for initialization

	void Awake()
	{
		if (PlayerPrefs.GetString ("SoundOn") == "True" && !GameController.isPause && ! GameController.isGameOver && !GameController.isMissionComplete && GameObject.FindGameObjectsWithTag("EnemyRoot").Length > 0) {

			GetComponent<AudioSource> ().enabled = true;

		}
	}

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
