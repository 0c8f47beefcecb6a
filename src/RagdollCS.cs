using UnityEngine;

public class RagdollCS : MonoBehaviour {


	// Use this for initialization
	void Start () {
		// Each instance adds one kill as it starts, and the counter text shows it.
		GameController_TLC.enemyKillCounter++;
		GameObject.Find("GameController").GetComponent<GameController_TLC>().UpdateEnemyCount();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
