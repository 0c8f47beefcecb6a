/*
 * Toggles one dot every 0.1 seconds in order, then spends one tick resetting the counter before
 * the next pass.
 */
using UnityEngine;

public class LoadingDots : MonoBehaviour {

	public GameObject[] dots;
	public int counter = 0;

	void Start () 
	{
		Invoke ("ActiveDots", 0.1f);
		
	}
	
	void Update () 
	{
	}

	void ActiveDots()
	{
		if (counter < dots.Length) 
		{
			dots [counter].SetActive (!dots [counter].activeInHierarchy);
			counter++;
		} else 
		{
			counter = 0;
		}
		Invoke ("ActiveDots", 0.1f);
	}
}
