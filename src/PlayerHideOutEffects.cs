/*
 * Spawns the first effect prefab at a random effect position after a random delay, then
 * reschedules itself while the game is not paused, over or complete.
 */
using UnityEngine;

public class PlayerHideOutEffects : MonoBehaviour {
	public GameObject[] AllEffects;

	public GameObject[] effectPositions;

	public float minTimeInterval;
	public float maxTimeInterval;

	// Use this for initialization
	void Start () {
		Invoke("EffectProduction",Random.Range(minTimeInterval,maxTimeInterval));
	}
	
	void Update () {
	
	}
	void EffectProduction(){
		if(GameController.isPause==false && GameController.isGameOver==false && GameController.isMissionComplete==false){
			// The position comes from a random entry, but the rotation always comes from the first
			// entry.
			Instantiate(AllEffects[0], effectPositions[Random.Range(0,effectPositions.Length)].transform.position ,effectPositions[0].transform.rotation);
			Invoke("EffectProduction",Random.Range(minTimeInterval,maxTimeInterval));
		}
	}

}
