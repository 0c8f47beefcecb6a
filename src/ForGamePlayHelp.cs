/*
 * Shows a help screen on Awake. TappedOnce swaps it for knife help. Once the pistol is active, it
 * shows the OOA help and destroys these helpers within about 5 seconds. When this object is
 * destroyed, it records the "FirstTimeInstall" preference.
 */
using UnityEngine;

public class ForGamePlayHelp : MonoBehaviour {
	public GameObject Knifehelp;
	public GameObject OOAhelp;
	public static bool isShowOOAhelp;
	public GameObject pistol;
	public GameObject helpScreen;
	void Awake(){
		helpScreen.SetActive (true);

	}


	void Start () {
	
	}
	public void TappedOnce(){
		helpScreen.SetActive (false);
					Knifehelp.SetActive (true);
			isShowOOAhelp = false;
	}
	// Update is called once per frame
	void Update () {
		if (Knifehelp) {
			if (!Knifehelp.activeInHierarchy) {
				// A new Invoke is queued every frame while the knife help is inactive. ShowOOAhelp
				// does something only once the pistol is active.
				Invoke ("ShowOOAhelp", 1f);
			}
		}
		if (pistol) {
			if (pistol.activeInHierarchy) {
				ShowOOAhelp();
			}
		}
	
	}

	void ShowOOAhelp(){
		if(pistol.activeInHierarchy && OOAhelp){
			OOAhelp.SetActive (true);
			// The knife help goes after 4 seconds, the OOA help after 5, and this object after
			// 5.2, which triggers OnDestroy.
			Destroy	(OOAhelp.gameObject,5f);
			Destroy (Knifehelp, 4f);
			Destroy (gameObject, 5.2f);
		}
	}

	void OnDestroy(){
		// The key is written only once; later destroys leave it as it is.
		if (!PlayerPrefs.HasKey ("FirstTimeInstall")) {
			PlayerPrefs.SetString ("FirstTimeInstall", "False");		
		}
		Debug.Log ("prefs set");
	}
}
