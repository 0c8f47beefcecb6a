using UnityEngine;

public class FirstSet : MonoBehaviour {

	public GameObject enemy1,enemy2,tank;
	bool isTrigger;
	// Use this for initialization
	void Start () {
		isTrigger=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any collider entering activates both enemies; entering again just re-activates them.
	/// </summary>
	void OnTriggerEnter(Collider other){
	
		enemy1.SetActive (true);
		enemy2.SetActive (true);
	}
}
