/*
 * Drives a nine-mission selection screen. The static imageCount picks the mission shown, and OnGUI
 * moves this object toward that mission's image, draws the play, arrow and back buttons, and
 * writes the mission text. On the first load in a session, Start sets imageCount from the
 * levelNClear prefs. Arrow clicks step imageCount through leftMove and rightMove, and the play
 * button calls LoadLevel, which stores the async operation in asyncvar. Once asyncvar is set,
 * every button check and the Escape key are skipped, and OnGUI only updates the loading text and
 * bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SelectionLevel : MonoBehaviour {


	/// <summary>
	/// image1 to image9 are the mission images in order. OnGUI reads their positions as movement
	/// targets and toggles the first child of each one.
	/// </summary>
	public Transform image1;
	public Transform image2;
	public Transform image3;	
	public Transform image4;
	public Transform image5;
	public Transform image6;
	public Transform image7;
	public Transform image8;
	public Transform image9;

	public GUISkin myskin;
	public GameObject TextObj;
	public GameObject TextMisObj;
	public GameObject LoadingTexture;

	/// <summary>
	/// Null until LoadLevel runs. Every input path checks it, so only one scene load can start, and
	/// nothing here sets it back to null.
	/// </summary>
	private AsyncOperation asyncvar;
	public Text Loadingtext;
	public Image LoadingBar;
	public Texture emptyProgressBar;
	public Texture fullProgressBar;
	public Texture loadingkaTexture;
	public GameObject LoadingGOFull;

	public GameObject BGMusicGO;
	public Font font;

	public AudioClip buttonClick;
	/// <summary>
	/// Static, so the selected mission survives scene reloads. The arrow buttons keep it in the
	/// range 1 to 9, and Start sets it only within that range.
	/// </summary>
	public static int imageCount = 1;
	/// <summary>
	/// Static, so the pref-based setup in Start runs once per session. Later visits keep whatever
	/// mission imageCount already holds.
	/// </summary>
	public static bool isFirstTimeMenuLoaded=true;

	public GameObject mainCanvasText1;
	public GameObject mainCanvasText2;
	public GameObject major;
	void Start () 
	{
		// Resets the time scale to normal on entering this scene.
		Time.timeScale =1;
		// Makes the view 14 world units wide, since orthographicSize is half the visible height.
		// At 1280x720 it is 14/1280*720/2 = 3.9375, giving a height of 7.875 and a width of 14.
		Camera.main.orthographicSize=((14f/ Screen.width*Screen.height) /2)  ;

		TextObj.GetComponent<Text>().font = font;
		TextMisObj.GetComponent<Text>().font = font;

		// Only the exact string "True" turns the background music on; any other value leaves it
		// off.
		if(PlayerPrefs.GetString("MusicOn")=="True")
		{
			BGMusicGO.SetActive(true);
		}
		AudioListener.pause = false;

		// Each check overwrites the last, so the highest level whose key is "true" wins. If only
		// level1Clear and level3Clear are "true", imageCount becomes 4. These keys use lowercase
		// "true", while the sound prefs use "True".
		if(isFirstTimeMenuLoaded)
		{
			if(PlayerPrefs.GetString("level1Clear")=="true")
			{
				imageCount = 2;
			}
			
			if(PlayerPrefs.GetString("level2Clear")=="true")
			{
				imageCount = 3;
			}
			if(PlayerPrefs.GetString("level3Clear")=="true")
			{
				imageCount = 4;
			}
			if(PlayerPrefs.GetString("level4Clear")=="true")
			{
				imageCount = 5;
			}
			if(PlayerPrefs.GetString("level5Clear")=="true")
			{
				imageCount = 6;
			}
			if(PlayerPrefs.GetString("level6Clear")=="true")
			{
				imageCount = 7;
			}
			if(PlayerPrefs.GetString("level7Clear")=="true")
			{
				imageCount = 8;
			}
			if(PlayerPrefs.GetString("level8Clear")=="true")
			{
				imageCount = 9;
			}
			isFirstTimeMenuLoaded = false;
		}
	
	
	}


	
	void Update () 
	{
		print("prefrence" +PlayerPrefs.GetString("level1Clear"));

		// Escape opens the Store scene unless a level load has already started.
		if(Input.GetKeyUp(KeyCode.Escape) && asyncvar==null)
		{
			Application.LoadLevel("Store");
		}
	
	}
	void OnGUI()
	{
		GUI.skin = myskin;	
		// Scales this style's font with screen width using integer division, so 1280/24 gives 53.
		myskin.customStyles[4].fontSize = Screen.width/24;

		// Back button at the top left, a square 5% of the screen width on each side. asyncvar is
		// tested first, so the button is not drawn at all during loading.
		if(asyncvar==null && GUI.Button(new Rect(Screen.width*0.013f,Screen.height*0.048f,Screen.width*0.050f,Screen.width*0.050f),"",myskin.customStyles[3]))
		{
			clickSound();	
			if(asyncvar == null)
			{
				Application.LoadLevel("Store");
			}
		}
		// Each branch lerps this object toward an offset from a mission image by 7*deltaTime per
		// call, closing a fraction of the gap each time. The play button appears only if the
		// previous mission's clear pref is "true".
		if(imageCount == 1)
		{
			
			transform.position = Vector3.Lerp(transform.position,image2.position-new Vector3(16f,0.535f,8.82f),7*Time.deltaTime);
			// Mission 1 needs no prior clear, so its first child is always hidden and its play
			// button is always drawn.
			image1.transform.GetChild(0).gameObject.SetActive(false);

			// Play button at the lower right, 15% of the screen width wide, with its height scaled
			// by 233/256.
			if(asyncvar==null && GUI.Button(new Rect(Screen.width*0.830f,Screen.height*0.725f,Screen.width*0.15f,Screen.width*0.15f * (233f/256f)),"",myskin.customStyles[2]))
			{
				// Shows the loading visuals and hides the menu texts before the load starts.
				LoadingTexture.SetActive (true);
				LoadingGOFull.SetActive (true);	
				clickSound();	
				mainCanvasText1.SetActive(false);
				mainCanvasText2.SetActive(false);
				major.SetActive(false);
				if(asyncvar==null)
				{
					LoadLevel ("Level1");
				}
				
			}
			
		}
		
		else if(imageCount ==2)
		{		
			
			transform.position = Vector3.Lerp(transform.position,image1.position+new Vector3(16f,-0.535f,-8.82f),7*Time.deltaTime);
			
			// If level1Clear is not "true", the first child of image2 stays active and no play
			// button is drawn.
			if(PlayerPrefs.GetString("level1Clear")=="true")
			{
				image2.transform.GetChild(0).gameObject.SetActive(false);
				if(asyncvar==null && GUI.Button(new Rect(Screen.width*0.830f,Screen.height*0.725f,Screen.width*0.15f,Screen.width*0.15f * (233f/256f)),"",myskin.customStyles[2]))
				{
					LoadingTexture.SetActive (true);
					LoadingGOFull.SetActive (true);		
					clickSound();	
					mainCanvasText1.SetActive(false);
					mainCanvasText2.SetActive(false);
					major.SetActive(false);
				if(asyncvar==null)
				{			
					LoadLevel ("Level2");
					}
				}
			}
			
			
			else
			{
				image2.transform.GetChild(0).gameObject.SetActive(true);
			}
		}
		
		else if(imageCount ==3)
		{		        
			
			 transform.position = Vector3.Lerp(transform.position,image2.position+new Vector3(16f,-0.535f,-8.82f),7*Time.deltaTime);
			
			
			if(PlayerPrefs.GetString("level2Clear")=="true")
			{
				image3.transform.GetChild(0).gameObject.SetActive(false);
				if(asyncvar==null && GUI.Button(new Rect(Screen.width*0.830f,Screen.height*0.725f,Screen.width*0.15f,Screen.width*0.15f * (233f/256f)),"",myskin.customStyles[2]))
				{
					LoadingTexture.SetActive (true);	
					LoadingGOFull.SetActive (true);		
					clickSound();						
					mainCanvasText1.SetActive(false);
					mainCanvasText2.SetActive(false);
					major.SetActive(false);
					if(asyncvar==null)
					{
						LoadLevel ("Level3");
					}
				}
			}
			
			
			else
			{
				image3.transform.GetChild(0).gameObject.SetActive(true);
			}
			
			
		}
		
		else if(imageCount ==4)
		{
			
			transform.position = Vector3.Lerp(transform.position,image3.position+new Vector3(16f,-0.535f,-8.82f),7*Time.deltaTime);

			
			if(PlayerPrefs.GetString("level3Clear")=="true")
			{
				image4.transform.GetChild(0).gameObject.SetActive(false);
				if(asyncvar==null && GUI.Button(new Rect(Screen.width*0.830f,Screen.height*0.725f,Screen.width*0.15f,Screen.width*0.15f * (233f/256f)),"",myskin.customStyles[2]))
				{
					LoadingTexture.SetActive (true);	
					LoadingGOFull.SetActive (true);		
					clickSound();
					mainCanvasText1.SetActive(false);
					mainCanvasText2.SetActive(false);
					major.SetActive(false);
					if(asyncvar==null)
					{
						LoadLevel ("Level4");
					}
				}
			}
			
			
			else
			{
				image4.transform.GetChild(0).gameObject.SetActive(true);
			}
			
			
			
		}
		
		else if(imageCount ==5)
		{
			
			transform.position = Vector3.Lerp(transform.position,image4.position+new Vector3(16f,-0.535f,-8.82f),7*Time.deltaTime);
			
			if(PlayerPrefs.GetString("level4Clear")=="true")
			{
				image5.transform.GetChild(0).gameObject.SetActive(false);
				if(asyncvar==null && GUI.Button(new Rect(Screen.width*0.830f,Screen.height*0.725f,Screen.width*0.15f,Screen.width*0.15f * (233f/256f)),"",myskin.customStyles[2]))
				{
					LoadingTexture.SetActive (true);
					LoadingGOFull.SetActive (true);							
					clickSound();	
					mainCanvasText1.SetActive(false);
					mainCanvasText2.SetActive(false);
					major.SetActive(false);
					if(asyncvar==null)
					{
						LoadLevel ("Level5");
					}
				}
			}
			
			
			else
			{
				image5.transform.GetChild(0).gameObject.SetActive(true);
			}
			
			
		}
		
		else if(imageCount ==6)
		{
			
			transform.position = Vector3.Lerp(transform.position,image5.position+new Vector3(16f,-0.535f,-8.82f),7*Time.deltaTime);
			
			if(PlayerPrefs.GetString("level5Clear")=="true")
			{
				
				image6.transform.GetChild(0).gameObject.SetActive(false);
				if(asyncvar==null && GUI.Button(new Rect(Screen.width*0.830f,Screen.height*0.725f,Screen.width*0.15f,Screen.width*0.15f * (233f/256f)),"",myskin.customStyles[2]))
				{
					LoadingTexture.SetActive (true);	
					LoadingGOFull.SetActive (true);		
					clickSound();	
					mainCanvasText1.SetActive(false);
					mainCanvasText2.SetActive(false);
					major.SetActive(false);
					if(asyncvar==null)
					{
						LoadLevel ("Level6");
					}
				}
			}
			
			
			else
			{
				image6.transform.GetChild(0).gameObject.SetActive(true);
			}
		}
		
		else if(imageCount ==7)
		{
			transform.position = Vector3.Lerp(transform.position,image6.position+new Vector3(16f,-0.535f,-8.82f),7*Time.deltaTime);
			
			if(PlayerPrefs.GetString("level6Clear")=="true")
			{
				image7.transform.GetChild(0).gameObject.SetActive(false);
				if(asyncvar==null && GUI.Button(new Rect(Screen.width*0.830f,Screen.height*0.725f,Screen.width*0.15f,Screen.width*0.15f * (233f/256f)),"",myskin.customStyles[2]))
				{
					LoadingTexture.SetActive (true);	
					LoadingGOFull.SetActive (true);		
					clickSound();
					mainCanvasText1.SetActive(false);
					mainCanvasText2.SetActive(false);
					major.SetActive(false);
					if(asyncvar==null)
					{
						LoadLevel ("Level7");
					}
				}
			}
			
			
			else
			{
				image7.transform.GetChild(0).gameObject.SetActive(true);
			}
		}
		
		
		else if(imageCount ==8)
		{
			transform.position = Vector3.Lerp(transform.position,image7.position+new Vector3(16f,-0.535f,-8.82f),7*Time.deltaTime);

			if(PlayerPrefs.GetString("level7Clear")=="true")
			{
				image8.transform.GetChild(0).gameObject.SetActive(false);
				if(asyncvar==null && GUI.Button(new Rect(Screen.width*0.830f,Screen.height*0.725f,Screen.width*0.15f,Screen.width*0.15f * (233f/256f)),"",myskin.customStyles[2]))
				{
					LoadingTexture.SetActive (true);
					LoadingGOFull.SetActive (true);	
					clickSound();						
					mainCanvasText1.SetActive(false);
					mainCanvasText2.SetActive(false);
					major.SetActive(false);
					if(asyncvar==null)
					{
						LoadLevel ("Level8");
					}
				}
			}
			
			
			
			
			else
			{
				image8.transform.GetChild(0).gameObject.SetActive(true);
			}
			
		}
		
		
		else if(imageCount ==9)
		{
			transform.position = Vector3.Lerp(transform.position,image8.position+new Vector3(16f,-0.535f,-8.82f),7*Time.deltaTime);
			
			if(PlayerPrefs.GetString("level8Clear")=="true")
			{
				image9.transform.GetChild(0).gameObject.SetActive(false);
				if(asyncvar == null)
				{
					if(GUI.Button(new Rect(Screen.width*0.830f,Screen.height*0.725f,Screen.width*0.15f,Screen.width*0.15f * (233f/256f)),"",myskin.customStyles[2]))
					{
						LoadingTexture.SetActive (true);
						LoadingGOFull.SetActive (true);		
						clickSound();		
						mainCanvasText1.SetActive(false);
						mainCanvasText2.SetActive(false);
						major.SetActive(false);
						if(asyncvar==null)
						{
							LoadLevel ("Level9");
						}
					}
				}
			}
			
			
			
			
			else
			{
				image9.transform.GetChild(0).gameObject.SetActive(true);
			}
		}
		
		
		
		// The arrow at the right edge (customStyles[0]) advances imageCount through leftMove. It
		// is not drawn on mission 9, so imageCount cannot go past 9.
		if(imageCount <= 8 && asyncvar==null && GUI.Button(new Rect(Screen.width*0.900f,Screen.height*0.350f,Screen.width*0.050f,Screen.width*0.050f * (120f/60f)),"",myskin.customStyles[0]))
		{
			clickSound();	

			if(asyncvar==null)
			{
				// Invoke with zero delay runs leftMove later, so the rest of this OnGUI pass still
				// uses the old imageCount.
				Invoke("leftMove",0);
			}
		}
		// The arrow at the left edge (customStyles[1]) steps back through rightMove. It is hidden
		// on mission 1, so imageCount cannot drop below 1.
		if(imageCount >= 2 && asyncvar==null && GUI.Button(new Rect(Screen.width*0.050f,Screen.height*0.350f,Screen.width*0.050f,Screen.width*0.050f * (120f/60f)),"",myskin.customStyles[1]))
		{
			clickSound();
			if(asyncvar==null)
			{
				Invoke("rightMove",0);
			}
		}
		
		// The mission heading and briefing are rewritten on every OnGUI call from the current
		// imageCount.
		if(imageCount == 1)
		{
			TextMisObj.GetComponent<Text>().text="Mission 1 :";
			TextObj.GetComponent<Text>().text="The northside security post of the enemy camp has to be cleared \nfor an easy security breach. Good Luck!";
		}      
		else if(imageCount == 2)
		{
			TextMisObj.GetComponent<Text>().text="Mission 2 :";
			TextObj.GetComponent<Text>().text="A convoy of 498 Brigade of enemy is passing through your area. \nEngage before it get vanished, Get maximum death toll.";	
		}		
		else if(imageCount == 3)
		{
			TextMisObj.GetComponent<Text>().text="Mission 3:";
			TextObj.GetComponent<Text>().text="Enemy forces have occupied a village near the border and \nclaimed their control. Prove them wrong!";			
		}		
		else if(imageCount == 4)
		{
			TextMisObj.GetComponent<Text>().text="Mission 4:";
			TextObj.GetComponent<Text>().text="Fresh cadets are being mobilised to the border, teach them the \nlesson of martyrdom!";			
		}		
		else if(imageCount == 5)
		{
			TextMisObj.GetComponent<Text>().text="Mission 5:";
			TextObj.GetComponent<Text>().text="Enemy organised a Military Excercise in the middle of desert. \nThey are preparing for Attack. Make them pay for it.";			
		}		
		else if(imageCount == 6)
		{
			TextMisObj.GetComponent<Text>().text="Mission 6:";
			TextObj.GetComponent<Text>().text="Enemy are busy in their yearly victory celebration event, its a \nperfect time for a surprise attack on the isolated unit.";		
		}		
		else if(imageCount == 7)
		{
			TextMisObj.GetComponent<Text>().text="Mission 7:";
			TextObj.GetComponent<Text>().text="Enemy command center causing lots of damage, mission is to \ntake down the entire command center, Good Luck!";			
		}		
		else if(imageCount == 8)
		{
			TextMisObj.GetComponent<Text>().text="Mission 8:";
			TextObj.GetComponent<Text>().text="Enemy forces plan to attack north side village area and take control, \nrip down their plan and kill them. Good Luck!";			
		}		
		else if(imageCount == 9)
		{
			TextMisObj.GetComponent<Text>().text="Mission 9:";
			TextObj.GetComponent<Text>().text="Enemy forces capture your man; rescue him before they cross \nthe border and vanish.";			
		}


		
		// Progress is truncated to a whole percent. For example, 0.456 becomes 45.6, then 45,
		// which shows as "45%" and sets the bar's x scale to 0.45.
		if(asyncvar != null)
		{
			double temp = asyncvar.progress *100;
			temp = (int)temp;
			Loadingtext.text = temp.ToString() + "%";
			LoadingBar.rectTransform.localScale = new Vector3(((float)temp)/100f,LoadingBar.rectTransform.localScale.y,LoadingBar.rectTransform.localScale.y);
		}
	
	}
	
	/// <summary>
	/// Plays the click at volume scale 2, but only when the SoundOn pref is exactly "True".
	/// </summary>
	public void clickSound()
	{
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			GetComponent<AudioSource>().PlayOneShot(buttonClick,2.0f);
		}
	}
	
	
	/// <summary>
	/// Raises imageCount by one, up to 9; at 9 nothing changes. Despite its name, it is called from
	/// the arrow at the right edge.
	/// </summary>
	void leftMove()
	{
		if(imageCount ==1)
		{
			imageCount =2;
		}
		else if(imageCount ==2)
		{
			imageCount =3;
		}
		else if(imageCount ==3)
		{
			imageCount =4;
		}
		else if(imageCount ==4)
		{
			imageCount =5;
		}
		else if(imageCount ==5)
		{
			imageCount =6;
		}
		else if(imageCount ==6)
		{
			imageCount =7;
		}
		else if(imageCount ==7)
		{
			imageCount =8;
		}
		else if(imageCount ==8)
		{
			imageCount =9;
		}
		// Cancels any still-pending leftMove invoke on this behaviour.
		CancelInvoke("leftMove");
	}
	
	/// <summary>
	/// Lowers imageCount by one, down to 1; at 1 nothing changes. It is called from the arrow at
	/// the left edge.
	/// </summary>
	void rightMove()
	{
		if(imageCount ==9)
		{
			imageCount =8;
		}
		else if(imageCount ==8)
		{
			imageCount =7;
		}
		
		else if(imageCount ==7)
		{
			imageCount =6;
		}
		
		else if(imageCount ==6)
		{
			print("right move");
			imageCount =5;
		}
		
		else if(imageCount ==5)
		{
			imageCount =4;
		}
		
		else if(imageCount ==4)
		{
			imageCount =3;
		}
		
		else if(imageCount ==3)
		{
			imageCount =2;
		}
		
		else if(imageCount ==2)
		{
			imageCount =1;
		}
		else if(imageCount ==1)
		{
			
		}
		CancelInvoke("rightMove");
	}
	
	/// <summary>
	/// Starts loading the named scene in the background and stores the operation. Once stored, all
	/// further input in OnGUI and Update is ignored.
	/// </summary>
	public void LoadLevel (string name) {
		asyncvar = Application.LoadLevelAsync (name);
		Load ();
	}
	
	IEnumerator Load () {
		yield return asyncvar;		
	}
}
