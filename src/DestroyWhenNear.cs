using UnityEngine;

public class DestroyWhenNear : MonoBehaviour {

	public GameObject toBeDestroyed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Vector3.Distance(gameObject.transform.position,toBeDestroyed.transform.position) < 3)
		{

			Destroy(toBeDestroyed);
			Destroy(this);
		}
	}
}
