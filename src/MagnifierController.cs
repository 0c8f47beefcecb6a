/*
 * Shows a magnified copy of a level image. MagnifierClicked copies LevelImage's sprite into
 * MagnifierScreen and shows it with the backup plane, close control and blur sheet.
 * MagnifierCrossClicked hides those four again.
 */
using UnityEngine;
using UnityEngine.UI;

public class MagnifierController : MonoBehaviour {

	public GameObject MagnifierScreen;
	public GameObject magnifierCrossed;
	public GameObject magnifierBackupPlane;
	public GameObject fakeCross;
	public GameObject blurSheetGO;
	public GameObject LevelImage;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void MagnifierClicked()
	{
		MagnifierScreen.GetComponent<Image> ().sprite = LevelImage.GetComponent<Image>().sprite;
		MagnifierScreen.SetActive (true);
		magnifierBackupPlane.SetActive (true);
		fakeCross.SetActive (true);
		blurSheetGO.SetActive (true);

	}

	public void MagnifierCrossClicked()
	{
		MagnifierScreen.SetActive (false);
		magnifierBackupPlane.SetActive (false);
		fakeCross.SetActive (false);
		blurSheetGO.SetActive (false);

	}
}
