using UnityEngine;

public class RagdollCS : MonoBehaviour {


	// Use this for initialization
	void Start () {
		// Each instance adds one kill as it starts.
		GameController_TLC.enemyKillCounter++;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
