/*
 * Sends a mouse release on this object to the StoreController, choosing cancel or get-coins by
 * this object's name; any other name does nothing.
 */
using UnityEngine;

public class GObuttons : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	void Update () {
	
	}



	/// <summary>
	/// Unity raises OnMouseUp only for an object with a collider, when the mouse is released after
	/// being pressed on it.
	/// </summary>
	void OnMouseUp(){
		if (this.gameObject.name == "CancelBtn") {
			GameObject.Find("StoreController").GetComponent<StoreController>().cancelClicked();
	
				}
		
		else if (this.gameObject.name == "GetCoinsBtn") {
			GameObject.Find("StoreController").GetComponent<StoreController>().GetCoinsClicked();
			
			
		}

	}

}
