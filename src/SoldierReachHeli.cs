/*
 * When this object comes within 0.6 units of heliSoldier, it hides heliSoldier and enables
 * StartHeli on rotator. Two seconds later it enables FlyHeliAtPath on Heli.
 */
using UnityEngine;

public class SoldierReachHeli : MonoBehaviour {

	public GameObject heliSoldier;
	public GameObject Heli;
	public GameObject rotator;

	void Start () 
	{
	}

	void Update () 
	{
		if(Vector3.Distance(gameObject.transform.position,heliSoldier.transform.position)<0.6f)
		{
			heliSoldier.SetActive(false);
			rotator.GetComponent<StartHeli>().enabled = true;
			Invoke("FlyHeli",2);
		}
	}

	void FlyHeli()
	{
		Heli.GetComponent<FlyHeliAtPath>().enabled = true;
	}
}
