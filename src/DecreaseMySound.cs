using UnityEngine;

public class DecreaseMySound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (FPSInputController.firstFire) {

			gameObject.GetComponent<AudioSource> ().volume = Mathf.Lerp (gameObject.GetComponent<AudioSource> ().volume, 0.2f, Time.deltaTime);

			Destroy (this,5f);
		}
	}
}
