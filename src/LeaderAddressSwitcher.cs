/*
 * Switches an enemy between patrolling and addressing: within 0.99 units of destination,
 * EnemypetrolAI is turned off and LeaderAddressing on.
 */
using UnityEngine;

public class LeaderAddressSwitcher : MonoBehaviour {

	public GameObject destination;

	// Use this for initialization
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update () {
		// After the first shot, patrolling is restored for good, and both LeaderAddressing and
		// this switcher are destroyed.
		if (FPSInputController.firstFire) {
			gameObject.GetComponent <EnemypetrolAI>().enabled = true;
			gameObject.GetComponent <LeaderAddressing>().enabled = false;
			Destroy (gameObject.GetComponent <LeaderAddressing>());
			Destroy (this);
		} else if(Vector3.Distance (transform.position,destination.transform.position) < 0.99f) {
			gameObject.GetComponent <EnemypetrolAI>().enabled = false;
			gameObject.GetComponent <LeaderAddressing>().enabled = true;
		}
	}
}
