/*
 * Frees the prisoners once the lock object is destroyed. It starts the door animation, tells
 * PrisonerAI_TLC to follow the player, hides the arrow and distance text and plays a typed
 * conversation. TypeText types one message a letter at a time, CallAgain moves to the next message
 * after a pause, and SkipTypingText closes the box and gives the HUD back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class OpenPrisonerDoor : MonoBehaviour {

	public GameObject myLock;
	private Animator myAnimator;
	public GameObject entranceTriggerCube;
	private bool isStopPlayer;
	private GameObject PlayerGO;
	public GameObject joystickGO;
	public GameObject arrowHeadGO;
	public string textAdded;
	public Text AllTextRefugee;
	public Text AllTextCommando;
	public string message;
	public string[] allMessages;
	public GameObject TypingSoundGO;
	public int currentMsg;
	public float letterPause;
	public float stopTimerTyperMsgEnd=2f;
	public GameObject refugeePic;
	public GameObject commandoPic;
	public GameObject convoBox;
	public GameObject distanceText;

	public static bool RefugeesFree;
	// Use this for initialization
	void Start () {
	
		myAnimator=gameObject.GetComponent("Animator")as Animator;
		PlayerGO=GameObject.Find("!!!FPS Player");
		message=allMessages[currentMsg];
		RefugeesFree=false;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Runs every frame after the lock is gone. isStopPlayer lets the conversation start only
		// once, while the entrance trigger is rescheduled each frame and turns on a second later.
		if(!myLock)
		{
			myAnimator.enabled=true;
			PrisonerAI_TLC.isFollowPlayer=true;
			Invoke("TurnOnEntranceTrigger",1f);
			if(!isStopPlayer)
			{
				isStopPlayer=true;
				Invoke("GetPlayerControl",0f);
				RefugeesFree=true;
			}
		}

		//hide convo if player got killed in the prison
		if(GameController_TLC.isPlayerHealthEnded)
		{
			convoBox.SetActive(false);
		}
	
	}

	void isPlayerInsideCellTrue()
	{
		PrisonerAI_TLC.isPlayerInsideCell=false;
		Destroy(this);
	}
	
	void TurnOnEntranceTrigger()
	{
		entranceTriggerCube.SetActive(true);
	}

	void GetPlayerControl()
	{
		print("git control");
		arrowHeadGO.SetActive(false);
		distanceText.SetActive(false);
		convoBox.SetActive(true);
		StartCoroutine("TypeText");

	}
	
	IEnumerator TypeText() 
	{
		foreach (char letter in message.ToCharArray()) {
			print("currentMsg: " + currentMsg);
			if(PlayerPrefs.GetString("SoundOn")=="True")
			{
				TypingSoundGO.SetActive(true);
			}
			textAdded += letter;
			// Even messages go to the refugee text and odd ones to the commando text, and the
			// other box is cleared, so messages 0 and 2 show for the refugee.
			if(currentMsg %2 ==0)
			{
				AllTextCommando.text=string.Empty;
				AllTextRefugee.text = textAdded;
			}
			else
			{
				AllTextRefugee.text=string.Empty;
				AllTextCommando.text = textAdded;
			}
			
			
			// On the last letter of a message that is not the final one, the next message is
			// loaded and CallAgain restarts typing after stopTimerTyperMsgEnd seconds.
			if(textAdded==allMessages[currentMsg] && currentMsg < allMessages.Length -1)
			{
				
				message=allMessages[currentMsg + 1];
				Invoke("CallAgain",stopTimerTyperMsgEnd);
			}
			
			
			// Once the last message is complete, a close is scheduled: 2 + 5 = 7 s later by default.
			if(currentMsg==allMessages.Length -1 && textAdded==allMessages[currentMsg])
			{
				Invoke("SkipTypingText",stopTimerTyperMsgEnd + 5);
			}
			
			yield return new WaitForSeconds (letterPause); 
		}
	}
	
	void CallAgain()
	{
		textAdded = string.Empty;
		
		currentMsg++;
		StartCoroutine("TypeText");
		
		
	}
	
	public void SkipTypingText()
	{
		convoBox.SetActive(false);
		TypingSoundGO.SetActive(false);
		GivePlayerControl();
	}

	public void GivePlayerControl()
	{
		// The arrow and distance text stay hidden if the player's health has ended.
		if(!GameController_TLC.isPlayerHealthEnded)
		{
			arrowHeadGO.SetActive(true);
			distanceText.SetActive(true);
		}
		
	}
}
