using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DescriptionTextType : MonoBehaviour
{

	public string message;
	public string[] allMessages;
	public int currentMsg;
	public string textAdded;
	public Text AllTextRefugee;
	public GameObject TypingSoundGO;
	public float letterPause;
	public GameObject[] descSounds;
	public float[] descStopTimer;
	public GameObject BGMusicGO;
	public float stopTimerTyperMsgEnd = 2.0f;
	// Use this for initialization
	void  Start ()
	{
		message = allMessages [currentMsg];
		Invoke ("StartTyping", 1.25f);

		if (PlayerPrefs.GetString ("MusicOn") == "True" && BGMusicGO) {
			
			BGMusicGO.SetActive (true);
		}

		if (!PlayerPrefs.HasKey ("FirstTimeInstallForPlayer")) {

			PlayerPrefs.SetString ("FirstTimeInstallForPlayer", "False");

			Invoke ("ReloadOnceTimeInstall", 0.2f);
		}
	}

	void ReloadOnceTimeInstall () {

		Application.LoadLevel (Application.loadedLevel);
	}

	// Update is called once per frame
	void  Update ()
	{
	
	}
	void  StartTyping ()
	{
		StartCoroutine (TypeText ());
	}
	IEnumerator TypeText()
	{
		if(descSounds[currentMsg]  && PlayerPrefs.GetString("SoundOn") == "True")
		{
			descSounds[currentMsg].SetActive(true);

		}
		foreach (char letter in message.ToCharArray()) {
			textAdded += letter;
			AllTextRefugee.text = textAdded;

			if (textAdded == allMessages [currentMsg]) {

				if (currentMsg + 1 < allMessages.Length) {
					message = allMessages [currentMsg + 1];
					Invoke ("CallAgain", descStopTimer [currentMsg]);
				}
				TypingSoundGO.SetActive (false);
			}

			yield return new WaitForSeconds (letterPause);
		}
	}
	void  CallAgain ()
	{
		textAdded = string.Empty;
		currentMsg++;
		StartCoroutine (TypeText ());
	}
}
