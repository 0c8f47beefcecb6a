using UnityEngine;

public class RotateMe : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// It moves 3 units a second along its own x axis while turning 25 degrees a second, so it
		// travels in a circle.
		transform.Translate(Time.deltaTime*3, 0, 0);
		transform.Rotate(0, 0, Time.deltaTime* 25);
	}
}
