using UnityEngine;

public class Before_GO_Destruction : MonoBehaviour {

	public GameObject[] turnItOn;
	public GameObject ifAnyTexttoBeTyped;
	public GameObject playerNightVision;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy () {

		for (int i = 0; i < turnItOn.Length; i++) {

			if (turnItOn [i]) {

				turnItOn [i].SetActive (true);
			}
		}

		if (ifAnyTexttoBeTyped) {

			ifAnyTexttoBeTyped.SetActive (true);
		}

		if (playerNightVision) {

			playerNightVision.GetComponent<NightVision> ().enabled = true;
		}
	}
}
