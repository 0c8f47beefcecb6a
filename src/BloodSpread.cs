using UnityEngine;

public class BloodSpread : MonoBehaviour {

	float myTimer;
	Renderer myRenderer;

	// Use this for initialization
	void Start () {

		myRenderer = GetComponent<Renderer> ();
		transform.position = new Vector3 (transform.position.x, Terrain.activeTerrain.SampleHeight(transform.position), transform.position.z);

	}
	
	// Update is called once per frame
	void Update () {

		myTimer += Time.deltaTime;

		if (myTimer > Random.Range (3, 7)) {

			if (myRenderer.material.color.a < 1.00f) {

				myRenderer.material.color += new Color (0, 0, 0, 0.5f);
			}

		}

		if (gameObject.transform.localScale.x < 0.3f) {

			transform.localScale += new Vector3 (0.01f * Time.deltaTime,0.01f * Time.deltaTime,0.01f * Time.deltaTime);

		}

	}
}
