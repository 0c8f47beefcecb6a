using UnityEngine;

public class BinocAnimSkipBtn : MonoBehaviour {

	public GameObject player,canvas,BinocularCanvas,EnvSoundsGO1,EnvSoundsGO2,AnimBGSound,typingSoundGO,GOimpFunctions,GOplayer,GOgameController,GOMaincanvas,envSoundGO1,envSoundGO2 ,firstTimeCheckerGO ;

	// Use this for initialization
	void Start () {
	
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
}
