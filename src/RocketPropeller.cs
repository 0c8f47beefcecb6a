using UnityEngine;

public class RocketPropeller : MonoBehaviour {

	Transform targetPlayer;

	// Use this for initialization
	void Start () 
	{
		targetPlayer=GameObject.Find("Player").transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.LookAt(targetPlayer);
		// The rocket homes on the player at 30 units a second, turning to face it every frame.
		transform.position =Vector3.MoveTowards(transform.position,targetPlayer.position,Time.deltaTime*30);
	}
}
