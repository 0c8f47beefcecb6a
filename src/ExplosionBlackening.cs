/*
 * On start, activates every non-null object in OnThese and deactivates every non-null object in
 * OffThese, once.
 */
using UnityEngine;

public class ExplosionBlackening : MonoBehaviour {
	public GameObject[] OnThese,OffThese;
	void Start () {
		for (int i = 0; i <OnThese.Length; i++) {
			if (OnThese [i]) {
				OnThese [i].SetActive (true);
			}
		}
		for (int i = 0; i <OffThese.Length; i++) {
			if (OffThese [i]) {
				OffThese [i].SetActive (false);
			}
		}

	}
	

	void Update () {
	
	}
}
