using UnityEngine;

/// <summary>
/// Holds fields only, and Start and Update do nothing.
/// </summary>
public class LevelSelectionController : MonoBehaviour {

	Vector3 worldPos;
	RaycastHit hit;
	public Ray ray;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
