using UnityEngine;

public class RotateAround : MonoBehaviour {

	public Vector3 rotationAxisSpeeds;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each axis spins at its own speed in degrees a second.
		transform.Rotate(rotationAxisSpeeds*Time.deltaTime);
	}
}
