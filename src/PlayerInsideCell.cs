using UnityEngine;

public class PlayerInsideCell : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		// Only an object named exactly "!!!FPS Player" is matched, so renaming the player breaks
		// cell detection.
		if(other.gameObject.name=="!!!FPS Player")
		{	
			// This is a static flag, so every PrisonerAI_TLC shares it.
			PrisonerAI_TLC.isPlayerInsideCell=true;
		}
		print("OntriggerEnter");
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.name=="!!!FPS Player")
		{	
			PrisonerAI_TLC.isPlayerInsideCell=false;
		}		
	}
}
