using UnityEngine;

public class ImpEnemyTasks : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Detaching from the parent keeps this object alive and in place when the parent moves or
        // is destroyed.
        transform.parent = null;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
