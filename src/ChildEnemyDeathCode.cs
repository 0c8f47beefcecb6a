using UnityEngine;

public class ChildEnemyDeathCode : MonoBehaviour {

	public GameObject enemyToBeDestroyed;
	public GameObject DeadBodyReplacement;
	public GameObject bloodPrefab;
	GameObject bloodEffect;

	Vector3 myScale;

	public bool stopTank;

	// Use this for initialization
	void Start () {

		myScale = enemyToBeDestroyed.transform.localScale;
		Destroy (enemyToBeDestroyed);
		GameObject DeadBody = (GameObject) Instantiate (DeadBodyReplacement, enemyToBeDestroyed.transform.position, enemyToBeDestroyed.transform.rotation);
		DeadBody.transform.localScale = myScale;
		bloodEffect = (GameObject) Instantiate (bloodPrefab, enemyToBeDestroyed.transform.position + new Vector3(0,1.5f,0), enemyToBeDestroyed.transform.rotation);

		if (stopTank) {

			gameObject.GetComponent<hoMove> ().ChangeSpeed(0);
		}

		Destroy (DeadBody, 0.1f);
		Destroy (bloodEffect, 0.5f);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
