/*
 * Deactivates its own GameObject timer seconds after each time it is enabled.
 */
using UnityEngine;

public class SetMeFalse : MonoBehaviour {

	public float timer;

	void Start () 
	{
	
	}

	void OnEnable()
	{
		Invoke("SetMeFalseAfter",timer);
	}

	void Update () 
	{
	
	}


	void SetMeFalseAfter()
	{
		gameObject.SetActive(false);
	}
}
