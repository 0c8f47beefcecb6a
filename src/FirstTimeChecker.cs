using UnityEngine;

public class FirstTimeChecker : MonoBehaviour {

	public GameObject checker;
	// Use this for initialization
	void Start () {
		// Shows the checker for 2 seconds only when the FirstTime key was never saved.
		if (!PlayerPrefs.HasKey ("FirstTime")) {
			checker.SetActive (true);
			Invoke ("DestroyMe", 2);
		} else {
						DestroyMe ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void DestroyMe(){
		Destroy (gameObject);
	
	}
}
