using UnityEngine;
using UnityEngine.UI;

public class GridGlow : MonoBehaviour {

    public GameObject GridTextureGO;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Every time the object is enabled, the fill origin swaps between 0 and 1, so the grid fill
    /// alternates direction. Other values are left unchanged.
    /// </summary>
    void OnEnable()
    {
		if (GridTextureGO.GetComponent<Image>().fillOrigin == 0) {
			GridTextureGO.GetComponent<Image> ().fillOrigin = 1;
		} else if (GridTextureGO.GetComponent<Image> ().fillOrigin == 1) {
			GridTextureGO.GetComponent<Image> ().fillOrigin = 0;
		}
    }
}
