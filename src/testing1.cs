using UnityEngine;

public class testing1 : MonoBehaviour {

	public Transform deadBody;

	// Use this for initialization
	void Start () {
		// GetComponentsInChildren includes deadBody itself, so its own name is checked too.
		Transform[] children  = deadBody.GetComponentsInChildren<Transform>();
		foreach(Transform child in children)
		{
			if(child.gameObject.name == "commanche_propeller")
			{
				print("name"+child.gameObject.name);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
