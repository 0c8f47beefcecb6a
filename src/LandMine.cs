using UnityEngine;

/// <summary>
/// This has no behaviour, and adding it changes nothing at runtime.
/// </summary>
public class LandMine : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
