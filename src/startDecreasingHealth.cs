using UnityEngine;

public class startDecreasingHealth : MonoBehaviour {

	public GameObject decreaser;
	public float timer = 2f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// While firstFire holds, a new StartDec is scheduled every frame until this object is
		// destroyed.
		if (FPSInputController.firstFire == true) {
			Invoke ("StartDec", timer);
		}
	}

	void StartDec(){
		decreaser.SetActive (true);
		Destroy (gameObject, 2);
		}
}
