/*
 * Sets up the mission map when the scene loads, using the levelNClear strings saved in
 * PlayerPrefs. Every place is first reset to closed. Each cleared level then shows its open
 * marker, and the first uncleared level becomes the current mission, which gets the current marker
 * and the blinker. Background music starts only when the saved MusicOn string is "True".
 */
using UnityEngine;

public class MissionActivator : MonoBehaviour {

	public static bool AdIntOnce=false;

	public GameObject[] openPlaces;
	public GameObject[] closedPlaces;
	public GameObject[] currentPlaces;
	public int currentOpenMission;
	private bool gotNextOpenMission;
	public GameObject blinkerGO;
	public GameObject BGmusicGO;

	void Awake(){

		// When level 1 is not saved as cleared, all nine flags are written as "false", so a fresh
		// save has every key present.
		if(PlayerPrefs.GetString("level1Clear")!="true")
		{
			PlayerPrefs.SetString("level1Clear","false");
			PlayerPrefs.SetString("level2Clear","false");
			PlayerPrefs.SetString("level3Clear","false");
			PlayerPrefs.SetString("level4Clear","false");
			PlayerPrefs.SetString("level5Clear","false");
			PlayerPrefs.SetString("level6Clear","false");
			PlayerPrefs.SetString("level7Clear","false");
			PlayerPrefs.SetString("level8Clear","false");
			PlayerPrefs.SetString("level9Clear","false");
			
		}
		else
		{

		}

		for(int i=0;i<openPlaces.Length;i++)
		{
			openPlaces[i].SetActive(false);
		}

		for(int i=0;i<openPlaces.Length;i++)
		{
			closedPlaces[i].SetActive(true);
		}

		for(int i=0;i<openPlaces.Length;i++)
		{
			currentPlaces[i].SetActive(false);
		}


		// All three arrays are indexed up to openPlaces.Length, so closedPlaces and currentPlaces
		// need at least that many entries. If every level is cleared, currentOpenMission keeps its
		// prior value.
		for(int i=0;i<openPlaces.Length;i++)
		{
			if(PlayerPrefs.GetString("level" + (i+1) + "Clear")=="true")
			{
				closedPlaces[i].SetActive(false);
				openPlaces[i].SetActive(true);
			}
			else if(PlayerPrefs.GetString("level" + (i+1) + "Clear")!="true")
			{
				closedPlaces[i].SetActive(true);
				if(!gotNextOpenMission)
				{
					currentOpenMission=i;
					gotNextOpenMission=true;
					print("caught current open mission: " + currentOpenMission);
				}
			}

		}


		// Example: with levels 1 and 2 cleared and level 3 not, index 2 is current, so its closed
		// and open markers are hidden and only its current marker shows.
		closedPlaces[currentOpenMission].SetActive(false);
		openPlaces[currentOpenMission].SetActive(false);
		currentPlaces[currentOpenMission].SetActive(true);
		blinkerGO.transform.position = currentPlaces[currentOpenMission].transform.position;

		if(PlayerPrefs.GetString("MusicOn")=="True")
		{
			BGmusicGO.SetActive(true);
		}

		if(!AdIntOnce)
		{
			AdIntOnce=true;
		}

	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
