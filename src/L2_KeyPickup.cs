using UnityEngine;

/// <summary>
/// The level-2 key: once the player is within 1 unit it is collected, the objects the
/// GameController lists for after the key turn on, and the key goes.
/// </summary>
public class L2_KeyPickup : MonoBehaviour {

	GameObject FPSPlayerGO;

	void Start () 
	{
		FPSPlayerGO = GameObject.Find ("!!!FPS Player");
	}

	void Update () 
	{
		if (Vector3.Distance (transform.position, FPSPlayerGO.transform.position) < 1.0f) 
		{
			GameController_TLC.isKeyCollectedL2 = true;
			foreach (GameObject go in GameObject.Find ("GameController").GetComponent<GameController_TLC> ().level2AfterKeyColActivations)
			{
				go.SetActive (true);
			}
			Destroy (gameObject);
		}
	}
}
