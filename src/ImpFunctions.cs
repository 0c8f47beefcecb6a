/*
 * Drives the sniper scope HUD. Start reads the equipped gun and armour from PlayerPrefs to pick a
 * zoom divisor and an armour label. Each frame, Update copies the health bar's horizontal scale
 * into the health percentage text. sliderMoved maps the zoom slider to the gun's IndexZoom, scopes
 * in or out through GunHanddle.Zoom when the slider crosses zero, and writes a magnification
 * label. FirstFireDone schedules StopTheVehicles, which halts and strips hoMove components.
 */
using UnityEngineInternal;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ImpFunctions : MonoBehaviour
{

	/// <summary>
	/// Filled once in Start with the objects tagged "HoMover" at that moment.
	/// </summary>
	GameObject[] HoMovers;
	public Gun gunScript;
	public GameObject gunActive;
	public Slider zoomSlider;
	public int prevSliderValue;
	int nextSliderValue;
	private GunHanddle gunHanddle;
	/// <summary>
	/// isZoomIn and isZoomOut alternate, so GunHanddle.Zoom is called once each time the slider
	/// crosses zero, not on every change.
	/// </summary>
	bool isZoomIn=true;
	bool isZoomOut;
	private bool justAlock;

	GameObject ZoomLevel;
	GameObject healthText;
	GameObject healthBar;
	public GameObject armourHealthText;

	/// <summary>
	/// Divides the slider value for the label, e.g. slider 8 with divisor 4 reads "2x". GunEquipped
	/// values outside 0–4 leave it at its default.
	/// </summary>
	float zoomDivisor;
	int deleteme;

	GameObject leftGlow;
	GameObject RightGlow;
	GameObject leftArrow;
	GameObject RightArrow;

	// Use this for initialization
	void Start () 
	{
		HoMovers = GameObject.FindGameObjectsWithTag ("HoMover");
		gunActive = GameObject.Find ("M24_Gun");
		gunScript = gunActive.GetComponent<Gun> ();
		zoomSlider = GameObject.Find ("Slider").GetComponent<Slider>();
		prevSliderValue=(int)zoomSlider.value;
		gunHanddle = GameObject.Find ("Player").GetComponent<GunHanddle> ();
		justAlock = false;

		ZoomLevel = GameObject.Find ("ZoomValueText");

		//zoom adjustments
		if (PlayerPrefs.GetInt ("GunEquipped") == 0 || PlayerPrefs.GetInt ("GunEquipped") == 1 || PlayerPrefs.GetInt ("GunEquipped") == 2 || PlayerPrefs.GetInt ("GunEquipped") == 3) 
		{
			zoomDivisor = 4.0f; 
		}
		if (PlayerPrefs.GetInt ("GunEquipped") == 4) 
		{
			zoomDivisor = 3.0f; 
		}

		healthBar = GameObject.Find ("HealthBar");
		healthText = GameObject.Find ("HealthText");
		// The first label rounds the scale to one decimal before scaling, e.g. 0.87 → 0.9 → "90%".
		healthText.GetComponent<Text> ().text = "" + Round (healthBar.GetComponent<RectTransform> ().localScale.x, 1) * 100.0f + "%";

		//ARMOR HEALTH TEXT
		if (PlayerPrefs.GetInt ("ArmourEquipped") == 0) 
		{
			armourHealthText.GetComponent<Text> ().text = "3";
		}
		else if (PlayerPrefs.GetInt ("ArmourEquipped") == 1) 
		{
			armourHealthText.GetComponent<Text> ().text = "4";
		} 
		else if (PlayerPrefs.GetInt ("ArmourEquipped") == 2 || PlayerPrefs.GetInt ("ArmourEquipped") == 3) 
		{
			armourHealthText.GetComponent<Text> ().text = "5";
		} 
		else if (PlayerPrefs.GetInt ("ArmourEquipped") == 4) 
		{
			armourHealthText.GetComponent<Text> ().text = "6";
		}

		leftGlow = GameObject.Find ("LeftGlow");
		RightGlow = GameObject.Find ("RightGlow");
		leftArrow = GameObject.Find ("LeftArrow");
		RightArrow = GameObject.Find ("RightArrow");


	}
	
	// Update is called once per frame
	void Update () 
	{

		if (GameController.isMissionComplete || GameController.isGameOver) 
		{
			if (Gun.gunIsZoomed) 
			{
				gunHanddle.Zoom ();
				zoomSlider.value = 0;
			}
		}

		if (Input.GetKeyUp(KeyCode.W))
		{
			sliderMoved ();
		}

		// Truncates rather than rounds, e.g. scale 0.876 → 87.6 → "87%".
		healthText.GetComponent<Text>().text = "" + (int)(healthBar.GetComponent<RectTransform> ().localScale.x*100) + "%";
	}

	void FirstFireDone()
	{
		Invoke ("StopTheVehicles", 1.5f);
	}

	void StopTheVehicles()
	{
		// Speed is zeroed first, because Destroy only removes the component at the end of the
		// frame.
		foreach (GameObject go in HoMovers) {
			if( (go.GetComponent<hoMove>()) != null) {
				go.GetComponent<hoMove> ().ChangeSpeed (0.0f);
				Destroy (go.GetComponent<hoMove> ());
			}
		}
		Destroy(GameObject.Find("DrivingSoldier"));
	}

	public void sliderMoved()
	{
		// Any positive value scopes in and hides the arrow hints. Only exactly 0 scopes out and
		// shows them again.
		if (zoomSlider.value > 0) {	
			if(isZoomIn)
			{
				gunHanddle.Zoom ();
				isZoomIn = false;
				isZoomOut = true;
				leftArrow.SetActive (false);
				leftGlow.SetActive (false);
				RightArrow.SetActive (false);
				RightGlow.SetActive (false);
			}
		}

		if (zoomSlider.value == 0) {	
			if(isZoomOut)
			{
				gunHanddle.Zoom ();
				isZoomOut = false;
				isZoomIn = true;
				leftArrow.SetActive (true);
				leftGlow.SetActive (true);
				RightArrow.SetActive (true);
				RightGlow.SetActive (true);

			}
		}

		// Each band [n, n+1) sets IndexZoom to n, e.g. 3.6 → 3. Values between 0 and 1 leave it
		// unchanged. Value 12 maps only when GunEquipped is 4.
		if (zoomSlider.value >= 1 && zoomSlider.value < 2) {
			gunScript.IndexZoom = 1;
		}

		if (zoomSlider.value >= 2 && zoomSlider.value < 3) {
			gunScript.IndexZoom = 2;
		}

		if (zoomSlider.value >= 3 && zoomSlider.value < 4) {
			gunScript.IndexZoom = 3;
		}

		if (zoomSlider.value >= 4 && zoomSlider.value < 5) {
			gunScript.IndexZoom = 4;
		}

		if (zoomSlider.value >= 5 && zoomSlider.value < 6) {
			gunScript.IndexZoom = 5;
		}

		if (zoomSlider.value >= 6 && zoomSlider.value < 7) {
			gunScript.IndexZoom = 6;
		}

		if (zoomSlider.value >= 7 && zoomSlider.value < 8) {
			gunScript.IndexZoom = 7;
		}

		if (zoomSlider.value >= 8 && zoomSlider.value < 9) {
			gunScript.IndexZoom = 8;
		}

		if (zoomSlider.value >= 9 && zoomSlider.value < 10) {
			gunScript.IndexZoom = 9;
		}

		if (zoomSlider.value >= 10 && zoomSlider.value < 11) {
			gunScript.IndexZoom = 10;
		}

		if (zoomSlider.value >= 11 && zoomSlider.value < 12) {
			gunScript.IndexZoom = 11;
		}

		if (PlayerPrefs.GetInt ("GunEquipped") == 4  && zoomSlider.value == 12) {
			gunScript.IndexZoom = 12;
		}
			
		// E.g. 5 / 3 = 1.667 → 16.67 → 17 → "1.7x".
		ZoomLevel.GetComponent<Text> ().text = "" + Round(zoomSlider.value/zoomDivisor,1)+"x";
	}

	void OnGUI()
	{
	}


	/// <summary>
	/// Scales by 10^digits, rounds, then scales back, e.g. Round(0.87, 1): 8.7 → 9 → 0.9.
	/// </summary>
	public static float Round(float value, int digits)
	{
		float mult = Mathf.Pow(10.0f, digits);
		return Mathf.Round(value * mult) / mult;
	}

}
