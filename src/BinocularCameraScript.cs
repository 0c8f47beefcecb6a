using UnityEngine;

public class BinocularCameraScript : MonoBehaviour {

	public GameObject firstTimeCheckerGO;
	private bool on = true;

	public GameObject player,canvas,BinocularCanvas,EnvSoundsGO1,EnvSoundsGO2,AnimBGSound,typingSoundGO,GOimpFunctions,GOplayer,GOgameController,GOMaincanvas,envSoundGO1,envSoundGO2 ;

	void Start () {

		AudioListener.pause = false;
		FPSInputController.firstFire = false;
	}

	void OnEnable () {

		on = !on;

		if (on) {

			canvas.SetActive (on);
			player.SetActive (on);


			EnvSoundsGO1.SetActive (on);

			if (EnvSoundsGO2) {

				EnvSoundsGO2.SetActive (on);
			}

			AnimBGSound.SetActive (!on);
			typingSoundGO.SetActive (!on);

			GOplayer.SetActive (on);
			GOMaincanvas.SetActive (on);
			GOimpFunctions.SetActive (on);
			GOgameController.SetActive (on);


			if (firstTimeCheckerGO) {

				firstTimeCheckerGO.SetActive (on);
			}


			Invoke ("BinocularCanvasOff",0f);

			gameObject.GetComponent<Camera> ().enabled = false;

		} else {

			canvas.SetActive (on);
			player.SetActive (on);

			EnvSoundsGO1.SetActive (on);

			if (EnvSoundsGO2) {

				EnvSoundsGO2.SetActive (on);
			}

			AnimBGSound.SetActive (!on);

			gameObject.SetActive (!on);


			if (firstTimeCheckerGO) {

				firstTimeCheckerGO.SetActive (on);
			}
		}
	}


	// Update is called once per frame
	void Update () {
	
	}


	public void SkipAnimation(){

		BinocularCanvas.SetActive (false);

		if (gameObject.GetComponent<Animator> ()) {

			gameObject.GetComponent<Animator> ().enabled = false;
		}


		if (gameObject.GetComponent<Animation> ()) {

			gameObject.GetComponent<Animation> ().enabled = false;
		}


		canvas.SetActive (true);
		player.SetActive (true);
		typingSoundGO.SetActive (false);
		AnimBGSound.SetActive (false);

		GOplayer.SetActive (true);
		GOMaincanvas.SetActive (true);
		GOimpFunctions.SetActive (true);
		GOgameController.SetActive (true);


		if (envSoundGO1) {

			envSoundGO1.SetActive (true);
		}


		if (envSoundGO2) {

			envSoundGO2.SetActive (true);
		}


		if (firstTimeCheckerGO) {

			firstTimeCheckerGO.SetActive (true);
		}

		Destroy (gameObject,0.2f);
	}

	void BinocularCanvasOff () {

		BinocularCanvas.SetActive (false);
	}

}
