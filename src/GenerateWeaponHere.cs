using UnityEngine;

public class GenerateWeaponHere : MonoBehaviour {

    public GameObject[] objects;
    public Transform[] places;

	// Use this for initialization
	void Start () {
		Invoke("InstantiateWeapon" , 0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void InstantiateWeapon()
    {
        // places must have at least as many entries as objects, or the loop throws
        // IndexOutOfRangeException.
        for(int i = 0; i<objects.Length;i++)
        {
            Instantiate(objects[i], places[i].position, places[i].rotation);
        }
    }
}
