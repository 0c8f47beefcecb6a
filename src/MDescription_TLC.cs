/*
 * Runs the pre-mission description sequence. Start shows the conversation box and hides the
 * crosshair and gameplay HUD. Each time this component is enabled, the description camera moves to
 * the next camera position. After the last position, or on SkipDescription, the gameplay objects
 * come back and the description camera and canvas are destroyed. Skipping also deactivates every
 * description sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class MDescription_TLC : MonoBehaviour {

	public GameObject[] cameraPositions;

	/// <summary>
	/// Starts at -1 so the first OnEnable moves to position 0.
	/// </summary>
	private int currentCamPos = -1;

	public GameObject DescriptionCamera;

    public GameObject playerParent;
    public GameObject gamePlayCanvas;
    public GameObject radarCamera;
    public GameObject descriptionCanvas;
	public GameObject descConvoBox;

    public GameObject JoystickGO;
    public GameObject GameControllerGO;

    public GameObject[] DescriptionSounds;

    public GameObject BGMusic;
    public GameObject crossHairClone;

	void Start () 
    {
		Time.timeScale = 1.0f;
        Invoke("DescriptionCanvasActive", 0.0f);

        if (PlayerPrefs.GetString("MusicOn") == "True" && BGMusic != null) 
        {
            BGMusic.SetActive(true);
        }

        crossHairClone = GameObject.Find("Crosshair(Clone)");
	}


	void OnEnable()
	{
		// With three positions, enables 1–3 show positions 0–2 and the fourth enable ends the
		// description.
		if (currentCamPos < cameraPositions.Length - 1) {
			currentCamPos += 1;
			DescriptionCamera.transform.position = cameraPositions [currentCamPos].transform.position;
			DescriptionCamera.transform.rotation = cameraPositions [currentCamPos].transform.rotation;
		} else {
            GameControllerGO.SetActive(true);
            radarCamera.SetActive(true);
            gamePlayCanvas.SetActive(true);
            JoystickGO.SetActive(true);
            crossHairClone.SetActive(true);

			Destroy (DescriptionCamera);
            Destroy(descriptionCanvas);
		}
	}

    void DescriptionCanvasActive()
    {
		descConvoBox.SetActive (true);
		crossHairClone.SetActive (false);
		gamePlayCanvas.SetActive (false);
    }

    public void SkipDescription()
    {
        GameControllerGO.SetActive(true);
		radarCamera.SetActive(true);
		gamePlayCanvas.SetActive(true);
		JoystickGO.SetActive(true);
        crossHairClone.SetActive(true);

		for (int i = 0; i < DescriptionSounds.Length; i++) 
		{
			DescriptionSounds [i].SetActive (false);
		}

        Destroy(DescriptionCamera);
        Destroy(descriptionCanvas);
    }
}
