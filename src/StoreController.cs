/*
 * Drives a shop screen with five tabs (weapons, armour, health kits, bullets, coins), each showing
 * one item at a time on its own textured plane. One boolean flag per tab picks which counter the
 * arrow, buy and select buttons act on, and each counter indexes parallel inspector arrays of
 * textures, prices, names and details. Moving between items plays a plane animation and, half a
 * second later through Invoke, a Change method redraws the item and calls the matching
 * PurchasedOrNot method, which shows either the price and buy button or the owned tags. Ownership,
 * the equipped gun and armour, the cash balance and the bullet and health kit stocks all live in
 * PlayerPrefs, which Start seeds and the Buy methods update.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class StoreController : MonoBehaviour {

	/// <summary>
	/// Tab selection flags. The tab click methods set exactly one of them true; PreviousGun,
	/// NextGun, playMoveAnimation and buyButtonPressed read them to decide which counter and plane
	/// to act on, checking in weapon, armour, health kit, bullets, coins order.
	/// </summary>
	private bool isWeaponSelected;
	private bool isArmourSelected;
	private bool isHealthKitSelected;
	private bool isBulletsSelected;
	private bool isCoinsSelected;

	/// <summary>
	/// Tab objects for the active tab; each tab click method activates its own and hides the other
	/// four.
	/// </summary>
	public GameObject weaponsTabGO;
	public GameObject armourTabGO;
	public GameObject healthKitTabGO;
	public GameObject bulletTabGO;
	public GameObject coinsTabGO;

	/// <summary>
	/// Highlighted versions of the tab buttons, toggled in step with the tab objects above so only
	/// the active tab appears selected.
	/// </summary>
	public GameObject weaponsTabGOSelected;
	public GameObject armourTabGOSelected;
	public GameObject healthKitTabGOSelected;
	public GameObject bulletTabGOSelected;
	public GameObject coinsTabGOSelected;

	//	weapon in store items. The object which will hold the current weapon texture
	private int gunCounter;
	/// <summary>
	/// Its length bounds gunCounter: NextGun stops at Length - 1 and the arrow logic hides the
	/// right arrow there. ChangeGun reads priceOfGunItems and gunsNames at the same index, so those
	/// arrays must be at least as long.
	/// </summary>
	public Texture[] gunsTexture;
	public GameObject gunPlaneGO;
	private Renderer gunPlaneRenderer;

	//	armour in store items. The object which will hold the current armour texture
	private int armourCounter;
	/// <summary>
	/// Same role for armour: bounds armourCounter, and ChangeArmour reads priceOfArmourItems,
	/// armourNames and armourDetailText at the same index.
	/// </summary>
	public Texture[] armourTexture;
	public GameObject armourPlaneGO;
	private Renderer armourPlaneRenderer;

	//	health kit in store items. The object which will hold the current health kit texture
	private int healthKitCounter;
	public Texture[] healthKitTexture;
	public GameObject healthKitPlaneGO;
	private Renderer healthKitPlaneRenderer;

	//    bullets in store items. The object which will hold the current bullets texture
	private int bulletsCounter;
	public Texture[] bulletsTexture;
	public GameObject bulletsPlaneGO;
	private Renderer bulletsPlaneRenderer;

	//    coins in store items. The object which will hold the current coins texture
	private int coinsCounter;
	public Texture[] coinsTexture;
	public GameObject coinsPlaneGO;
	private Renderer coinsPlaneRenderer;

	/// <summary>
	/// These purchase widgets are shared by every tab, so each PurchasedOrNot method sets the ones
	/// it relies on for the item now shown.
	/// </summary>
	public GameObject priceImage;
	public GameObject buyBtn;
	public GameObject purchasedTag;
	public GameObject EquippedTag;
	public GameObject lockGO;

	/// <summary>
	/// Only its length is used: it sets how many spec rows ChangeGun fills. Rows past index 4 light
	/// nothing, and it must not exceed the length of any GunNSpecStars array.
	/// </summary>
	public GameObject[] GunSpecsTotal;

	/// <summary>
	/// Star objects for each spec row. ChangeGun hides indices 0 to 4 in every row, so each array
	/// needs at least five entries.
	/// </summary>
	public GameObject[] starsOfDamage;
	public GameObject[] starsOfRange;
	public GameObject[] starsOfAccuracy;
	public GameObject[] starsOfMaxZoom;
	public GameObject[] starsOfReload;

	/// <summary>
	/// Star count per spec row for the gun at that index, in the order damage, range, accuracy, max
	/// zoom, reload; each value must stay at or below its star array's length. For example {4, 2,
	/// 3, 1, 5} lights starsOfDamage[0..3], starsOfRange[0..1] and so on.
	/// </summary>
	public int[] Gun0SpecStars; //AK-47
	public int[] Gun1SpecStars; //TT
	public int[] Gun2SpecStars; //M4A1
	public int[] Gun3SpecStars; //HK
	public int[] Gun4SpecStars; //Mac-10

	public int[] Gun5SpecStars; //AWP
	public int[] Gun6SpecStars; //Barett
	public int[] Gun7SpecStars; //Dragon
	public int[] Gun8SpecStars; //M24
	public int[] Gun9SpecStars; //INT50

	public Text totalCashText;

	//    coins amount that each item needs
	public int[] priceOfGunItems;
	public int[] priceOfArmourItems;
	public int[] priceOfHealthKitItems;
	public int[] priceOfBulletsItems;
	public int[] priceOfCoinsItems;

	//    the text 
	public Text priceTag;

	public GameObject leftMoveBtn;
	public GameObject rightMoveBtn;

	public Text detailText;
	public string[] armourDetailText;
	public string[] healthKitDetailText;
	public string[] bulletsDetailText;
	public string[] coinsDetailText;
	public Text nameText;

	public string[] gunsNames;
	public string[] armourNames;
	public string[] healthKitNames;
	public string[] bulletsNames;
	public string[] coinsNames;

	bool fake = true;
	/// <summary>
	/// Owned marker for the health kit, bullets and coins tabs, which use it instead of
	/// purchasedTag and EquippedTag.
	/// </summary>
	public GameObject newPurchasedTag;

	/// <summary>
	/// Not-enough-cash dialogue opened by notEnoughCash; arrow moves, tab switches, cancelClicked
	/// and GetCoinsClicked close it.
	/// </summary>
	public GameObject buyDialogue;
	/// <summary>
	/// Currency icons next to the price: coinsTex is shown for unowned items paid from TotalCash,
	/// cashTex for unowned coin packs, whose price text ends in a dollar sign.
	/// </summary>
	public GameObject cashTex;
	public GameObject coinsTex;

	public AudioClip buttonClick;

	/// <summary>
	/// Amount added to TotalBullets when the bullets item at the same index is bought;
	/// giveHealthKits does the same for TotalHealthKits.
	/// </summary>
	public int[] giveBullets;
	public int[] giveHealthKits;


	public GameObject BGmusic;

	/// <summary>
	/// Show the TotalBullets and TotalHealthKits stock; set in Start and refreshed after each
	/// bullets or health kit purchase.
	/// </summary>
	public Text accountBullets;
	public Text accountHealthKits;

	/// <summary>
	/// Runs before Start on every load of this scene and marks the gun at index 0 as owned, so
	/// GunPurchasedOrNot never shows it locked with a buy button.
	/// </summary>
	void Awake(){
		PlayerPrefs.SetString("Gun0Bought", "True");
	}


	/// <summary>
	/// Sets up the weapons tab as the opening view, then seeds PlayerPrefs defaults and fills the
	/// balance and stock texts.
	/// </summary>
	void Start () {

		// Music is only switched on here; with MusicOn missing or anything other than True the
		// object keeps its scene state.
		if(PlayerPrefs.GetString("MusicOn") == "True")
			BGmusic.SetActive(true);

		//		Load Gun store.
		if(gunCounter == 0){
			// gunCounter is still its default 0 here, so this always runs: it draws gun 0 with its
			// stars, price and name before any tab is chosen.
			ChangeGun();
			GunPurchasedOrNot();
		}

		isWeaponSelected = true;
		// The flag is set on the line above, so only the weapon branch can run from Start.
		if (isWeaponSelected)
			GunPurchasedOrNot();
		else if (isArmourSelected)
			ArmourPurchasedOrNot();
		else if (isHealthKitSelected)
			HealthKitPurchasedOrNot();
		else if (isBulletsSelected)
			BulletsPurchasedOrNot();
		else if (isCoinsSelected)
			CoinsPurchasedOrNot();

		//    Only the left dpad or right dpad should be active at a moment depending on which item is visible.
		if (isWeaponSelected) {
			// Left arrow hidden on the first item, right arrow on the last. With a single gun,
			// index 0 is also the last and the first branch wins, leaving the right arrow visible;
			// NextGun then does nothing since 0 is not below Length - 1.
			if(gunCounter == 0){
				leftMoveBtn.SetActive(false);
				rightMoveBtn.SetActive(true);
			}
			else if (gunCounter == gunsTexture.Length-1){	
				leftMoveBtn.SetActive(true);
				rightMoveBtn.SetActive(false);
			}
			else{
				leftMoveBtn.SetActive(true);
				rightMoveBtn.SetActive(true);
			}
		}

		//		All guns speed are running and very high.
		gunPlaneGO.GetComponent<Animation>()["StoreGunSelectionAnimation"].speed = 2f;
		// Each plane needs an Animation holding a clip of this name, since the indexer returns
		// null for a missing clip and setting speed would then throw. Speed 2 halves the clip's
		// playing time, which is also how long PreviousGun and NextGun ignore further presses for
		// that plane.
		armourPlaneGO.GetComponent<Animation>()["StoreGunSelectionAnimation"].speed = 2f;
		healthKitPlaneGO.GetComponent<Animation>()["StoreGunSelectionAnimation"].speed = 2f;
		bulletsPlaneGO.GetComponent<Animation>()["StoreGunSelectionAnimation"].speed = 2f;
		coinsPlaneGO.GetComponent<Animation>()["StoreGunSelectionAnimation"].speed = 2f;

		//		The total number of coins present is set to 100000.
		PlayerPrefs.SetInt("TotalCash", 100000);
		// The balance is overwritten on every Start, so deductions made by purchases last only
		// until the store scene loads again.
		totalCashText.text = "" + PlayerPrefs.GetInt("TotalCash");

		//		Check which weapon is equipped currently. Important for keeping a track of which weapon should be displayed in the level.
		if(! PlayerPrefs.HasKey("GunEquipped")){
			// HasKey guards keep existing saves: these defaults apply only when the keys are
			// absent.
			PlayerPrefs.SetInt("GunEquipped", 0);
		}

		//		Check which armour is equipped currently. Important for keeping a track of which armour should be displayed in the level.
		if(! PlayerPrefs.HasKey("ArmourEquipped")){
			// With the default 10, CheckArmourEquippedorNot marks an armour as equipped only if
			// one exists at index 10, so with fewer than eleven armour textures none shows as
			// equipped until one is selected.
			PlayerPrefs.SetInt("ArmourEquipped", 10);
		}

		if(! PlayerPrefs.HasKey("TotalBullets")){
			PlayerPrefs.SetInt("TotalBullets", 25);
		}

		if(! PlayerPrefs.HasKey("TotalHealthKits")){
			PlayerPrefs.SetInt("TotalHealthKits", 10);
		}

		accountBullets.text = "" + PlayerPrefs.GetInt("TotalBullets");
		accountHealthKits.text = "" + PlayerPrefs.GetInt("TotalHealthKits");


	}

	void Update(){

		//		When the back button is pressed on the device, it goes to the main menu scene. Useful for android device.
		if(Input.GetKeyUp(KeyCode.Escape))
			UnityEngine.Application.LoadLevel("MainMenu 1");

		// Rewritten every frame from PlayerPrefs, so any change to TotalCash appears on the next
		// frame without an explicit refresh.
		totalCashText.text = "" + PlayerPrefs.GetInt ("TotalCash");

	}

	/// <summary>
	/// Same scene change as the Escape key in Update, but from a UI button and with a click sound.
	/// </summary>
	public void BackToMainMenu(){
		clickSound();
		UnityEngine.Application.LoadLevel("MainMenu 1");
	}

	/// <summary>
	/// Steps back one item in whichever tab is active. Each block checks its own plane's animation,
	/// so a press while that plane is still animating is ignored, and the counter &gt;= 1 test
	/// keeps the index from going below 0. Only the block whose flag is set can change its counter;
	/// playMoveAnimation then schedules the redraw.
	/// </summary>
	public void PreviousGun(){
		buyDialogue.SetActive (false);
		// Stops the purchase animation a Buy method may have started, so the tag does not keep
		// animating on the next item.
		purchasedTag.GetComponent<Animator> ().enabled = false;
		//    Called when the left arrow button is clicked to select the previous gun available in the store.
		if(!gunPlaneGO.GetComponent<Animation>().IsPlaying("StoreGunSelectionAnimation")){
			if (gunCounter >= 1 && isWeaponSelected) {
				gunCounter -= 1;
				playMoveAnimation ();
			} 
		}

		if(!armourPlaneGO.GetComponent<Animation>().IsPlaying("StoreGunSelectionAnimation")){
			if (armourCounter >= 1 && isArmourSelected) {
				armourCounter -= 1;
				playMoveAnimation ();
			} 
		}

		if(!healthKitPlaneGO.GetComponent<Animation>().IsPlaying("StoreGunSelectionAnimation")){
			if (healthKitCounter >= 1 && isHealthKitSelected) {
				healthKitCounter -= 1;
				playMoveAnimation ();
			} 
		}

		if(!bulletsPlaneGO.GetComponent<Animation>().IsPlaying("StoreGunSelectionAnimation")){
			if (bulletsCounter >= 1 && isBulletsSelected) {
				bulletsCounter -= 1;
				playMoveAnimation ();
			} 
		}

		if(!coinsPlaneGO.GetComponent<Animation>().IsPlaying("StoreGunSelectionAnimation")){
			if (coinsCounter >= 1 && isCoinsSelected) {
				coinsCounter -= 1;
				playMoveAnimation ();
			} 
		}

	}

	/// <summary>
	/// Mirror of PreviousGun: the Length - 1 test keeps each counter inside its texture array, so
	/// with 10 gun textures gunCounter tops out at 9.
	/// </summary>
	public void NextGun(){
		buyDialogue.SetActive (false);
		print("animation : "+gunPlaneGO.GetComponent<Animation>().IsPlaying("StoreGunSelectionAnimation"));
		purchasedTag.GetComponent<Animator> ().enabled = false;
		//    Called when the right arrow button is clicked to select the next gun available in the store.
		if(!gunPlaneGO.GetComponent<Animation>().IsPlaying("StoreGunSelectionAnimation")){
			if (gunCounter < gunsTexture.Length-1 && isWeaponSelected) {
				gunCounter += 1;
				playMoveAnimation ();
			} 
		}

		if(!armourPlaneGO.GetComponent<Animation>().IsPlaying("StoreGunSelectionAnimation")){
			if (armourCounter < armourTexture.Length-1 && isArmourSelected) {
				armourCounter += 1;
				playMoveAnimation ();
			} 
		}

		if(!healthKitPlaneGO.GetComponent<Animation>().IsPlaying("StoreGunSelectionAnimation")){
			if (healthKitCounter < healthKitTexture.Length-1 && isHealthKitSelected) {
				healthKitCounter += 1;
				playMoveAnimation ();
			} 
		}

		if(!bulletsPlaneGO.GetComponent<Animation>().IsPlaying("StoreGunSelectionAnimation")){
			if (bulletsCounter < bulletsTexture.Length-1 && isBulletsSelected) {
				bulletsCounter += 1;
				playMoveAnimation ();
			} 
		}

		if(!coinsPlaneGO.GetComponent<Animation>().IsPlaying("StoreGunSelectionAnimation")){
			if (coinsCounter < coinsTexture.Length-1 && isCoinsSelected) {
				coinsCounter += 1;
				playMoveAnimation ();
			} 
		}
	}

	//    Called before the guns moves, to show the next piece of gun.
	public void ChangeGun () {
		// Redraws the current gun after the move animation: clears every star, sets the equipped
		// or owned tags and the arrows, swaps the plane texture, then lights stars and fills price
		// and name from the GunNSpecStars array picked by gunCounter. Only indices 0 to 9 have a
		// star array; a higher index still gets its texture but keeps the previous price and name
		// text.
		EquippedTag.GetComponent<Animator> ().enabled = false;

		// Five is the star count handled per row; all stars are hidden first so a gun with fewer
		// stars does not inherit lit stars from the previous one.
		for (int i = 0; i < 5; i++) {
			starsOfDamage [i].SetActive (false);
			starsOfRange [i].SetActive (false);
			starsOfAccuracy [i].SetActive (false);
			starsOfMaxZoom [i].SetActive (false);
			starsOfReload [i].SetActive (false);
		}

		// purchasedTag set here is set again by GunPurchasedOrNot at the end from the Bought flag
		// and the GunEquipped index.
		CheckGunEquippedorNot ();

		if(gunCounter == 0){
			leftMoveBtn.SetActive(false);
			rightMoveBtn.SetActive(true);
		}
		else if (gunCounter == gunsTexture.Length-1){	
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(false);
		}
		else{
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(true);
		}

		gunPlaneGO.GetComponent<Renderer>().material.mainTexture = gunsTexture[gunCounter];
		//		If the weapon is visible, all of its specifications will also be visible.
		if(gunCounter == 0){
			for (int i = 0; i < GunSpecsTotal.Length; i++) {
				// Row i takes Gun0SpecStars[i] stars, lit from index 0 upward; the i checks route
				// row 0 to damage through row 4 to reload. The nine blocks below repeat this with
				// their own array.
				for (int k = 0; k < Gun0SpecStars [i]; k++) {
					if (i == 0)
						starsOfDamage [k].SetActive (true);
					if (i == 1)
						starsOfRange [k].SetActive (true);
					if (i == 2)
						starsOfAccuracy [k].SetActive (true);
					if (i == 3)
						starsOfMaxZoom [k].SetActive (true);
					if (i == 4)
						starsOfReload [k].SetActive (true);
				}
				
			}

			priceTag.text = "" + priceOfGunItems [gunCounter];
			nameText.text = "" + gunsNames [gunCounter];
		}

		if(gunCounter == 1){
			for (int i = 0; i < GunSpecsTotal.Length; i++) {
				for (int k = 0; k < Gun1SpecStars [i]; k++) {
					if (i == 0)
						starsOfDamage [k].SetActive (true);
					if (i == 1)
						starsOfRange [k].SetActive (true);
					if (i == 2)
						starsOfAccuracy [k].SetActive (true);
					if (i == 3)
						starsOfMaxZoom [k].SetActive (true);
					if (i == 4)
						starsOfReload [k].SetActive (true);
				}
			}

			priceTag.text = "" + priceOfGunItems [gunCounter];
			nameText.text = "" + gunsNames [gunCounter];
		}

		if(gunCounter == 2){
			for (int i = 0; i < GunSpecsTotal.Length; i++) {
				for (int k = 0; k < Gun2SpecStars [i]; k++) {
					if (i == 0)
						starsOfDamage [k].SetActive (true);
					if (i == 1)
						starsOfRange [k].SetActive (true);
					if (i == 2)
						starsOfAccuracy [k].SetActive (true);
					if (i == 3)
						starsOfMaxZoom [k].SetActive (true);
					if (i == 4)
						starsOfReload [k].SetActive (true);
				}
			}
			priceTag.text = "" + priceOfGunItems [gunCounter];	
			nameText.text = "" + gunsNames [gunCounter];
		}

		if(gunCounter ==3){
			for(int i =0; i < GunSpecsTotal.Length; i++){
				for(int k =0; k < Gun3SpecStars[i]; k++){
					if(i == 0)
						starsOfDamage[k].SetActive(true);
					if(i == 1)
						starsOfRange[k].SetActive(true);
					if(i == 2)
						starsOfAccuracy[k].SetActive(true);
					if(i == 3)
						starsOfMaxZoom[k].SetActive(true);
					if(i == 4)
						starsOfReload[k].SetActive(true);
				}
			}
			priceTag.text = "" + priceOfGunItems [gunCounter];
			nameText.text = "" + gunsNames [gunCounter];
		}

		if(gunCounter == 4){
			for(int i =0; i < GunSpecsTotal.Length; i++){
				for(int k =0; k < Gun4SpecStars[i]; k++){
					if(i == 0)
						starsOfDamage[k].SetActive(true);
					if(i == 1)
						starsOfRange[k].SetActive(true);
					if(i == 2)
						starsOfAccuracy[k].SetActive(true);
					if(i == 3)
						starsOfMaxZoom[k].SetActive(true);
					if(i == 4)
						starsOfReload[k].SetActive(true);
				}
			}
			priceTag.text = "" + priceOfGunItems [gunCounter];
			nameText.text = "" + gunsNames [gunCounter];
		}

		if(gunCounter == 5){
			for(int i =0; i < GunSpecsTotal.Length; i++){
				for(int k =0; k < Gun5SpecStars[i]; k++){
					if(i == 0)
						starsOfDamage[k].SetActive(true);
					if(i == 1)
						starsOfRange[k].SetActive(true);
					if(i == 2)
						starsOfAccuracy[k].SetActive(true);
					if(i == 3)
						starsOfMaxZoom[k].SetActive(true);
					if(i == 4)
						starsOfReload[k].SetActive(true);
				}
			}
			priceTag.text = "" + priceOfGunItems [gunCounter];
			nameText.text = "" + gunsNames [gunCounter];
		}


		if(gunCounter == 6){
			for(int i =0; i < GunSpecsTotal.Length; i++){
				for(int k =0; k < Gun6SpecStars[i]; k++){
					if(i == 0)
						starsOfDamage[k].SetActive(true);
					if(i == 1)
						starsOfRange[k].SetActive(true);
					if(i == 2)
						starsOfAccuracy[k].SetActive(true);
					if(i == 3)
						starsOfMaxZoom[k].SetActive(true);
					if(i == 4)
						starsOfReload[k].SetActive(true);
				}
			}
			priceTag.text = "" + priceOfGunItems [gunCounter];
			nameText.text = "" + gunsNames [gunCounter];
		}

		if(gunCounter == 7){
			for(int i =0; i < GunSpecsTotal.Length; i++){
				for(int k =0; k < Gun7SpecStars[i]; k++){
					if(i == 0)
						starsOfDamage[k].SetActive(true);
					if(i == 1)
						starsOfRange[k].SetActive(true);
					if(i == 2)
						starsOfAccuracy[k].SetActive(true);
					if(i == 3)
						starsOfMaxZoom[k].SetActive(true);
					if(i == 4)
						starsOfReload[k].SetActive(true);
				}
			}
			priceTag.text = "" + priceOfGunItems [gunCounter];
			nameText.text = "" + gunsNames [gunCounter];
		}

		if(gunCounter == 8){
			for(int i =0; i < GunSpecsTotal.Length; i++){
				for(int k =0; k < Gun8SpecStars[i]; k++){
					if(i == 0)
						starsOfDamage[k].SetActive(true);
					if(i == 1)
						starsOfRange[k].SetActive(true);
					if(i == 2)
						starsOfAccuracy[k].SetActive(true);
					if(i == 3)
						starsOfMaxZoom[k].SetActive(true);
					if(i == 4)
						starsOfReload[k].SetActive(true);
				}
			}
			priceTag.text = "" + priceOfGunItems [gunCounter];
			nameText.text = "" + gunsNames [gunCounter];
		}

		if(gunCounter == 9){
			for(int i =0; i < GunSpecsTotal.Length; i++){
				for(int k =0; k < Gun9SpecStars[i]; k++){
					if(i == 0)
						starsOfDamage[k].SetActive(true);
					if(i == 1)
						starsOfRange[k].SetActive(true);
					if(i == 2)
						starsOfAccuracy[k].SetActive(true);
					if(i == 3)
						starsOfMaxZoom[k].SetActive(true);
					if(i == 4)
						starsOfReload[k].SetActive(true);
				}
			}
			priceTag.text = "" + priceOfGunItems [gunCounter];
			nameText.text = "" + gunsNames [gunCounter];
		}

		// Price, buy button, lock and owned tag are set last, so they match the gun now on the
		// plane.
		GunPurchasedOrNot();
	}

	/// <summary>
	/// Armour counterpart of ChangeGun without stars: swaps the texture, fills price, name and
	/// detail from armourCounter, sets the arrows, then the equipped and owned state. ArmourClicked
	/// also calls it directly to draw the tab on entry.
	/// </summary>
	void ChangeArmour () {

		EquippedTag.GetComponent<Animator> ().enabled = false;

		armourPlaneGO.GetComponent<Renderer>().material.mainTexture = armourTexture[armourCounter];
		priceTag.text = "" + priceOfArmourItems [armourCounter];
		nameText.text = "" + armourNames [armourCounter];
		detailText.text = "" + armourDetailText [armourCounter];

		if(armourCounter == 0){
			leftMoveBtn.SetActive(false);
			rightMoveBtn.SetActive(true);
		}
		else if (armourCounter == armourTexture.Length-1){	
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(false);
		}
		else{
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(true);
		}

		CheckArmourEquippedorNot ();
		ArmourPurchasedOrNot();
	}

	void ChangeHealthKit () {
		// Clears the Bought flag of the health kit now shown before drawing it, so
		// HealthKitPurchasedOrNot at the end finds it unbought and shows the buy button; a health
		// kit counts as bought only from its purchase until the next redraw.
		forgetHealthKitPurchased ();
		EquippedTag.GetComponent<Animator> ().enabled = false;

		healthKitPlaneGO.GetComponent<Renderer>().material.mainTexture = healthKitTexture[healthKitCounter];
		priceTag.text = "" + priceOfHealthKitItems [healthKitCounter];
		nameText.text = "" + healthKitNames [healthKitCounter];
		detailText.text = "" + healthKitDetailText [healthKitCounter];
		
		if(healthKitCounter == 0){
			leftMoveBtn.SetActive(false);
			rightMoveBtn.SetActive(true);
		}
		else if (healthKitCounter == healthKitTexture.Length-1){	
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(false);
		}
		else{
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(true);
		}

		//		Only ones which are visible will have their details visible.

		HealthKitPurchasedOrNot();
	}

	void ChangeBullets () {
		EquippedTag.GetComponent<Animator> ().enabled = false;

		bulletsPlaneGO.GetComponent<Renderer>().material.mainTexture = bulletsTexture[bulletsCounter];
		// Same reset as for health kits: the Bought flag of the current index is cleared before
		// BulletsPurchasedOrNot runs, so the same bullets item can be bought again.
		forgetBulletsPurchased ();
		priceTag.text = "" + priceOfBulletsItems [bulletsCounter];
		nameText.text = "" + bulletsNames [bulletsCounter];
		detailText.text = "" + bulletsDetailText [bulletsCounter];
		
		if(bulletsCounter == 0){
			leftMoveBtn.SetActive(false);
			rightMoveBtn.SetActive(true);
		}
		else if (bulletsCounter == bulletsTexture.Length-1){	
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(false);
		}
		else{
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(true);
		}

		//		Only ones which are visible will have their details visible.

		BulletsPurchasedOrNot();
	}

	void ChangeCoins () {
		EquippedTag.GetComponent<Animator> ().enabled = false;

		coinsPlaneGO.GetComponent<Renderer>().material.mainTexture = coinsTexture[coinsCounter];
		forgetCoinsPurchased ();
		// Coin packs follow the bullets pattern, with the price text suffixed by a dollar sign and
		// the flag reset through forgetCoinsPurchased.
		priceTag.text = "" + priceOfCoinsItems [coinsCounter]+" $";
		nameText.text = "" + coinsNames [coinsCounter];
		detailText.text = "" + coinsDetailText [coinsCounter];

				
		if(coinsCounter == 0){
			leftMoveBtn.SetActive(false);
			rightMoveBtn.SetActive(true);
		}
		else if (coinsCounter == coinsTexture.Length-1){	
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(false);
		}
		else{
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(true);
		}
				

		//		Only ones which are visible will have their details visible.

		CoinsPurchasedOrNot();
	}	

	/// <summary>
	/// Starts the move animation on the active tab's plane and schedules the matching Change method
	/// 0.5 seconds later. Invoke looks methods up by name string, so renaming a Change method stops
	/// the redraw without a compile error. The gun plane's Animation is toggled off and on
	/// whichever tab is active.
	/// </summary>
	public void playMoveAnimation () {
		clickSound();
		print ("inside play animation");
		gunPlaneGO.GetComponent<Animation> ().enabled = false;
		gunPlaneGO.GetComponent<Animation> ().enabled = true;

		if (isWeaponSelected) {
			gunPlaneGO.GetComponent<Animation> ().Play ("StoreGunSelectionAnimation", PlayMode.StopAll);
			Invoke ("ChangeGun", 0.5f);
		} else if (isArmourSelected) {
			armourPlaneGO.GetComponent<Animation> ().Play ("StoreGunSelectionAnimation", PlayMode.StopAll);
			Invoke ("ChangeArmour", 0.5f);
		} else if (isHealthKitSelected) {
			healthKitPlaneGO.GetComponent<Animation> ().Play ("StoreGunSelectionAnimation", PlayMode.StopAll);
			Invoke ("ChangeHealthKit", 0.5f);
		} else if (isBulletsSelected) {
			bulletsPlaneGO.GetComponent<Animation> ().Play ("StoreGunSelectionAnimation", PlayMode.StopAll);
			Invoke ("ChangeBullets", 0.5f);
		} else if (isCoinsSelected) {
			coinsPlaneGO.GetComponent<Animation> ().Play ("StoreGunSelectionAnimation", PlayMode.StopAll);
			Invoke ("ChangeCoins", 0.5f);
		}
	}

	/// <summary>
	/// Toggles the shared buy widgets from the Gun{n}Bought string; any value other than exactly
	/// True, including a missing key, counts as unbought.
	/// </summary>
	void GunPurchasedOrNot () {
		purchasedTag.SetActive (false);
		//    Purchased weapons will have the buy button removed from the interface
		if (PlayerPrefs.GetString ("Gun" + gunCounter + "Bought") == "True") {
			priceImage.SetActive (false);
			cashTex.SetActive (false);
			coinsTex.SetActive (false);
			buyBtn.SetActive (false);

			// An owned gun shows purchasedTag only when it is not the one stored in GunEquipped;
			// the equipped one relies on EquippedTag from CheckGunEquippedorNot.
			if (gunCounter != PlayerPrefs.GetInt ("GunEquipped")) {
				purchasedTag.SetActive (true);
			} 

			else
				purchasedTag.SetActive (false);
			lockGO.SetActive (false);
		} else {
			// Unowned guns show the coin icon and the lock; cashTex stays hidden because guns are
			// paid from TotalCash.
			priceImage.SetActive (true);
			cashTex.SetActive (false);
			coinsTex.SetActive (true);
			buyBtn.SetActive (true);
			purchasedTag.SetActive (false);
			lockGO.SetActive (true);
		}
	}

	/// <summary>
	/// Armour version of GunPurchasedOrNot, reading Armour{n}Bought and comparing with
	/// ArmourEquipped.
	/// </summary>
	void ArmourPurchasedOrNot () {
		purchasedTag.SetActive (false);
		//    Purchased weapons will have the buy button removed from the interface
		if (PlayerPrefs.GetString ("Armour" + armourCounter + "Bought") == "True") {
			priceImage.SetActive (false);
			cashTex.SetActive (false);
			coinsTex.SetActive (false);
			buyBtn.SetActive (false);

			if (armourCounter != PlayerPrefs.GetInt ("ArmourEquipped")) {
				purchasedTag.SetActive (true);
			} 

			else
				purchasedTag.SetActive (false);
			lockGO.SetActive (false);
		} else {
			priceImage.SetActive (true);
			coinsTex.SetActive (true);
			cashTex.SetActive (false);
			buyBtn.SetActive (true);
			purchasedTag.SetActive (false);
			lockGO.SetActive (true);
		}
	}

	/// <summary>
	/// Unlike the gun and armour versions, this uses newPurchasedTag and leaves lockGO alone; the
	/// tab click methods hide the lock for this tab.
	/// </summary>
	void HealthKitPurchasedOrNot () {
		//    Purchased weapons will have the buy button removed from the interface
		if (PlayerPrefs.GetString ("HealthKit" + healthKitCounter + "Bought") == "True") {
			priceImage.SetActive (false);
			cashTex.SetActive (false);
			coinsTex.SetActive (false);
			buyBtn.SetActive (false);
			newPurchasedTag.SetActive (true);
		} else {
			priceImage.SetActive (true);
			coinsTex.SetActive (true);
			cashTex.SetActive(false);
			buyBtn.SetActive (true);
			newPurchasedTag.SetActive (false);
		}
	}

	void BulletsPurchasedOrNot () {
		//    Purchased weapons will have the buy button removed from the interface
		if (PlayerPrefs.GetString ("Bullets" + bulletsCounter + "Bought") == "True") {
			priceImage.SetActive (false);
			cashTex.SetActive (false);
			buyBtn.SetActive (false);
			coinsTex.SetActive (false);
			newPurchasedTag.SetActive (true);
		} else {
			priceImage.SetActive (true);
			cashTex.SetActive (false);
			coinsTex.SetActive(true);
			buyBtn.SetActive (true);
			newPurchasedTag.SetActive (false);
		}
	}

	/// <summary>
	/// The owned branch leaves coinsTex as it was, while the unowned branch shows the dollar
	/// cashTex instead of the coin icon.
	/// </summary>
	void CoinsPurchasedOrNot () {
		//    Purchased weapons will have the buy button removed from the interface
		if (PlayerPrefs.GetString ("Coins" + coinsCounter + "Bought") == "True") {
			priceImage.SetActive (false);
			cashTex.SetActive (false);
			buyBtn.SetActive (false);
			newPurchasedTag.SetActive (true);
		} else {
			priceImage.SetActive (true);
			cashTex.SetActive (true);
			coinsTex.SetActive(false);
			buyBtn.SetActive (true);
			newPurchasedTag.SetActive (false);
		}
	}

	/// <summary>
	/// Routes the buy button to the purchase method of the active tab, in the same flag order used
	/// elsewhere.
	/// </summary>
	public void buyButtonPressed(){
		clickSound();
		if(isWeaponSelected)
			BuyGun ();
		else if (isArmourSelected)
			BuyArmour ();
		else if (isHealthKitSelected)
			BuyHealthKit ();
		else if (isBulletsSelected)
			BuyBullets ();
		else if (isCoinsSelected)
			BuyCoins ();
	}

	//		If the user has enough cash to buy the respective item, then a new item is chosen and now on it can be equipped and viewed.
	void BuyGun () {
		// Affordability check against the stored balance; a price equal to the balance succeeds
		// and leaves 0. For example a balance of 100000 and a price of 2500 stores 97500.
		if (PlayerPrefs.GetInt ("TotalCash") >= priceOfGunItems [gunCounter]) {
			// The Bought flag is written before the UI refresh so GunPurchasedOrNot sees the gun
			// as owned and hides the buy button.
			PlayerPrefs.SetString ("Gun" + gunCounter + "Bought", "True");
			GunPurchasedOrNot ();

			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - priceOfGunItems [gunCounter]);
			purchasedTag.GetComponent<Animator> ().enabled = true;

			totalCashText.text = "" + PlayerPrefs.GetInt ("TotalCash");

			// Buying also equips: SelectBtnClicked stores gunCounter in GunEquipped and swaps
			// purchasedTag for EquippedTag.
			SelectBtnClicked ();
		} else {
			notEnoughCash();
		}
	}

	void BuyArmour () {
		if (PlayerPrefs.GetInt ("TotalCash") >= priceOfArmourItems [armourCounter]) {
			PlayerPrefs.SetString ("Armour" + armourCounter + "Bought", "True");
			ArmourPurchasedOrNot ();
			
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - priceOfArmourItems [armourCounter]);
			purchasedTag.GetComponent<Animator> ().enabled = true;
			totalCashText.text = "" + PlayerPrefs.GetInt ("TotalCash");
			SelectBtnClicked ();
		} else {
			notEnoughCash();
		}
	}

	void BuyHealthKit () {
		// Enabled before the affordability check, so this animator turns on even when the dialogue
		// opens instead.
		newPurchasedTag.GetComponent<Animator> ().enabled = true;

		if (PlayerPrefs.GetInt ("TotalCash") >= priceOfHealthKitItems [healthKitCounter]) {
			PlayerPrefs.SetString ("HealthKit" + healthKitCounter + "Bought", "True");
			HealthKitPurchasedOrNot ();
			
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - priceOfHealthKitItems [healthKitCounter]);
			purchasedTag.GetComponent<Animator> ().enabled = true;
			totalCashText.text = "" + PlayerPrefs.GetInt ("TotalCash");
			// Adds the pack size from giveHealthKits at the same index: with 10 in stock and
			// giveHealthKits[1] = 5, buying item 1 stores 15. No select step follows, since health
			// kits are not equipped.
			PlayerPrefs.SetInt("TotalHealthKits", PlayerPrefs.GetInt("TotalHealthKits")+ giveHealthKits[healthKitCounter]);
			accountHealthKits.text = "" + PlayerPrefs.GetInt("TotalHealthKits");

		} else {
			notEnoughCash();
		}
	}

	void BuyBullets () {
		newPurchasedTag.GetComponent<Animator> ().enabled = true;
		
		if (PlayerPrefs.GetInt ("TotalCash") >= priceOfBulletsItems [bulletsCounter]) {
			PlayerPrefs.SetString ("Bullets" + bulletsCounter + "Bought", "True");
			BulletsPurchasedOrNot ();
			
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - priceOfBulletsItems [bulletsCounter]);
			purchasedTag.GetComponent<Animator> ().enabled = true;
			totalCashText.text = "" + PlayerPrefs.GetInt ("TotalCash");
			// Same top-up for bullets: with the default 25 and giveBullets[0] = 30, the stock
			// becomes 55.
			PlayerPrefs.SetInt("TotalBullets", PlayerPrefs.GetInt("TotalBullets")+ giveBullets[bulletsCounter]);
			accountBullets.text = "" + PlayerPrefs.GetInt("TotalBullets");
		} else {
			notEnoughCash();
		}
	}

	void BuyCoins () {
		if (coinsCounter == 0) {
			
		}
		if (coinsCounter == 1) {
			
		}
		if (coinsCounter == 2) {
			
		}
	}

	/// <summary>
	/// Switches to the weapons tab without calling ChangeGun, so the plane keeps the texture and
	/// stars of the last gun drawn; detail text is disabled because guns show stars instead.
	/// </summary>
	public void WeaponsClicked () {
		clickSound();

		buyDialogue.SetActive (false);
		EquippedTag.GetComponent<Animator> ().enabled = false;
		gunPlaneGO.transform.localScale = new Vector3(1f,1f,1f);
		nameText.text = "" + gunsNames [gunCounter];
		detailText.enabled = false;
		// The lock is shown first, and GunPurchasedOrNot below hides it again for owned guns.
		lockGO.SetActive (true);
		isWeaponSelected = true;
		isArmourSelected = false;
		isHealthKitSelected = false;
		isBulletsSelected = false;
		isCoinsSelected = false;

		weaponsTabGO.SetActive (true);
		armourTabGO.SetActive (false);
		healthKitTabGO.SetActive (false);
		bulletTabGO.SetActive (false);
		coinsTabGO.SetActive (false);

		weaponsTabGOSelected.SetActive (true);
		armourTabGOSelected.SetActive (false);
		healthKitTabGOSelected.SetActive (false);
		bulletTabGOSelected.SetActive (false);
		coinsTabGOSelected.SetActive (false);

		GunPurchasedOrNot ();
		CheckGunEquippedorNot ();
		priceTag.text = "" + priceOfGunItems [gunCounter];

				if(gunCounter == 0){
					leftMoveBtn.SetActive(false);
					rightMoveBtn.SetActive(true);
				}
				else if (gunCounter == gunsTexture.Length-1){	
					leftMoveBtn.SetActive(true);
					rightMoveBtn.SetActive(false);
				}
				else{
					leftMoveBtn.SetActive(true);
					rightMoveBtn.SetActive(true);
				}
	}

	public void ArmourClicked () {
		clickSound();

		buyDialogue.SetActive (false);
		EquippedTag.GetComponent<Animator> ().enabled = false;
		armourPlaneGO.transform.localScale = new Vector3(1f,1f,1f);
		lockGO.SetActive (true);

		// ChangeArmour runs before the selection flags change; it reads only armourCounter, so the
		// order does not affect what it draws.
		ChangeArmour ();
		detailText.enabled = true;
		isWeaponSelected = false;
		isArmourSelected = true;
		isHealthKitSelected = false;
		isBulletsSelected = false;
		isCoinsSelected = false;

		weaponsTabGO.SetActive (false);
		armourTabGO.SetActive (true);
		healthKitTabGO.SetActive (false);
		bulletTabGO.SetActive (false);
		coinsTabGO.SetActive (false);

		weaponsTabGOSelected.SetActive (false);
		armourTabGOSelected.SetActive (true);
		healthKitTabGOSelected.SetActive (false);
		bulletTabGOSelected.SetActive (false);
		coinsTabGOSelected.SetActive (false);

		ArmourPurchasedOrNot ();
		priceTag.text = "" + priceOfArmourItems [armourCounter];
		
		if(armourCounter == 0){
			leftMoveBtn.SetActive(false);
			rightMoveBtn.SetActive(true);
		}
		else if (armourCounter == armourTexture.Length-1){	
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(false);
		}
		else{
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(true);
		}
	}

	/// <summary>
	/// Hides every tag and stops their animators, then redraws the current health kit;
	/// forgetHealthKitPurchased here and again inside ChangeHealthKit makes the item open as
	/// unbought.
	/// </summary>
	public void HealthKitClicked () {
		clickSound();

		buyDialogue.SetActive (false);
		EquippedTag.SetActive (false);
		purchasedTag.SetActive (false);
		newPurchasedTag.SetActive (false);
		EquippedTag.GetComponent<Animator>().enabled = false;
		newPurchasedTag.GetComponent<Animator>().enabled = false;
		healthKitPlaneGO.transform.localScale = new Vector3(1f,1f,1f);
		forgetHealthKitPurchased ();
		lockGO.SetActive (false);

		ChangeHealthKit ();
		detailText.enabled = true;
		isWeaponSelected = false;
		isArmourSelected = false;
		isHealthKitSelected = true;
		isBulletsSelected = false;
		isCoinsSelected = false;
		
		weaponsTabGO.SetActive (false);
		armourTabGO.SetActive (false);
		healthKitTabGO.SetActive (true);
		bulletTabGO.SetActive (false);
		coinsTabGO.SetActive (false);
		
		weaponsTabGOSelected.SetActive (false);
		armourTabGOSelected.SetActive (false);
		healthKitTabGOSelected.SetActive (true);
		bulletTabGOSelected.SetActive (false);
		coinsTabGOSelected.SetActive (false);

		HealthKitPurchasedOrNot ();
		priceTag.text = "" + priceOfHealthKitItems [healthKitCounter];	
		
		if(healthKitCounter == 0){
			leftMoveBtn.SetActive(false);
			rightMoveBtn.SetActive(true);
		}
		else if (healthKitCounter == healthKitTexture.Length-1){	
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(false);
		}
		else{
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(true);
		}
	}

	/// <summary>
	/// Bullets version of HealthKitClicked, with the same reset of the Bought flag and hidden lock.
	/// </summary>
	public void BulletsClicked () {
		clickSound();

		buyDialogue.SetActive (false);
		EquippedTag.SetActive (false);
		purchasedTag.SetActive (false);
		newPurchasedTag.SetActive (false);
		EquippedTag.GetComponent<Animator>().enabled = false;
		newPurchasedTag.GetComponent<Animator>().enabled = false;
		bulletsPlaneGO.transform.localScale = new Vector3(1f,1f,1f);
		forgetBulletsPurchased ();
		lockGO.SetActive (false);
		ChangeBullets ();
		detailText.enabled = true;
		isWeaponSelected = false;
		isArmourSelected = false;
		isHealthKitSelected = false;
		isBulletsSelected = true;
		isCoinsSelected = false;
		
		weaponsTabGO.SetActive (false);
		armourTabGO.SetActive (false);
		healthKitTabGO.SetActive (false);
		bulletTabGO.SetActive (true);
		coinsTabGO.SetActive (false);
		
		weaponsTabGOSelected.SetActive (false);
		armourTabGOSelected.SetActive (false);
		healthKitTabGOSelected.SetActive (false);
		bulletTabGOSelected.SetActive (true);
		coinsTabGOSelected.SetActive (false);

		BulletsPurchasedOrNot ();
		priceTag.text = "" + priceOfBulletsItems [bulletsCounter];	
		
		if(bulletsCounter == 0){
			leftMoveBtn.SetActive(false);
			rightMoveBtn.SetActive(true);
		}
		else if (bulletsCounter == bulletsTexture.Length-1){	
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(false);
		}
		else{
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(true);
		}
	}

	/// <summary>
	/// Opens the coins tab; GetCoinsClicked also leads here after closing the purchase dialogue.
	/// </summary>
	public void CoinsClicked () {
		clickSound();

		buyDialogue.SetActive (false);
		EquippedTag.SetActive (false);
		purchasedTag.SetActive (false);
		newPurchasedTag.SetActive (false);
		EquippedTag.GetComponent<Animator>().enabled = false;
		newPurchasedTag.GetComponent<Animator>().enabled = false;
		coinsPlaneGO.transform.localScale = new Vector3(1f,1f,1f);
		forgetCoinsPurchased ();
		ChangeCoins();
		lockGO.SetActive (false);
		
		detailText.enabled = true;
		isWeaponSelected = false;
		isArmourSelected = false;
		isHealthKitSelected = false;
		isBulletsSelected = false;
		isCoinsSelected = true;
		
		weaponsTabGO.SetActive (false);
		armourTabGO.SetActive (false);
		healthKitTabGO.SetActive (false);
		bulletTabGO.SetActive (false);
		coinsTabGO.SetActive (true);
		
		weaponsTabGOSelected.SetActive (false);
		armourTabGOSelected.SetActive (false);
		healthKitTabGOSelected.SetActive (false);
		bulletTabGOSelected.SetActive (false);
		coinsTabGOSelected.SetActive (true);

		CoinsPurchasedOrNot ();
		priceTag.text = "" + priceOfCoinsItems [coinsCounter]+" $";	
		
		if(coinsCounter == 0){
			leftMoveBtn.SetActive(false);
			rightMoveBtn.SetActive(true);
		}
		else if (coinsCounter == coinsTexture.Length-1){	
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(false);
		}
		else{
			leftMoveBtn.SetActive(true);
			rightMoveBtn.SetActive(true);
		}
	}

	void forgetHealthKitPurchased () {
			// Writes False rather than deleting the key, so a key remains in PlayerPrefs for each
			// index visited.
			PlayerPrefs.SetString ("HealthKit" + healthKitCounter + "Bought", "False");
	}

	void forgetBulletsPurchased () {
		PlayerPrefs.SetString ("Bullets" + bulletsCounter + "Bought", "False");
	}

	void forgetCoinsPurchased () {
		PlayerPrefs.SetString ("Coins" + coinsCounter + "Bought", "False");
	}

	//    when the select btn is clicked, the selected item should be set equippable and should also be saved.
	public void SelectBtnClicked (){
		// Equips the current gun or armour. Both reset loops run whatever tab is active, so every
		// Gun{i}Equipped and Armour{i}Equipped string becomes False, while the GunEquipped and
		// ArmourEquipped ints are written only for the active tab; the Check methods rebuild the
		// strings from those ints.
		clickSound();

		// Both animators are enabled on any tab, including ones where nothing is equipped.
		EquippedTag.GetComponent<Animator>().enabled = true;
		newPurchasedTag.GetComponent<Animator>().enabled = true;
		for (int i = 0; i < gunsTexture.Length; i++) {
			PlayerPrefs.SetString ("Gun" + i + "Equipped", "False");
		}

		if (isWeaponSelected) {
			PlayerPrefs.SetString ("Gun" + gunCounter + "Equipped", "True");
			PlayerPrefs.SetInt ("GunEquipped", gunCounter);
			EquippedTag.SetActive (true);
				purchasedTag.SetActive (false);
		} 


		for (int j = 0; j < armourTexture.Length; j++) {
			PlayerPrefs.SetString ("Armour" + j + "Equipped", "False");
		}

		if (isArmourSelected) {
			purchasedTag.SetActive (false);

			PlayerPrefs.SetString ("Armour" + armourCounter + "Equipped", "True");
			PlayerPrefs.SetInt ("ArmourEquipped", armourCounter);
			EquippedTag.SetActive (true);
				purchasedTag.SetActive (false);
		}
	}
	
	/// <summary>
	/// Derives the tag state from the GunEquipped int: every other gun's Equipped string is set to
	/// False and the current one's to True when it matches. With GunEquipped = 3 and gunCounter =
	/// 3, EquippedTag shows; with gunCounter = 2 and Gun2Bought True, purchasedTag shows instead.
	/// </summary>
	void CheckGunEquippedorNot () {
		EquippedTag.SetActive (false);
		purchasedTag.SetActive (false);
		newPurchasedTag.SetActive (false);
		for (int i = 0; i < gunsTexture.Length; i++) {
			if(i != PlayerPrefs.GetInt("GunEquipped")){
				PlayerPrefs.SetString ("Gun" + i + "Equipped", "False");
			}
		}

		//    if the current gun chosen is equipped, the isequipped tag should be visible
		if (gunCounter == PlayerPrefs.GetInt("GunEquipped")){
			PlayerPrefs.SetString ("Gun" + gunCounter + "Equipped", "True");
			purchasedTag.SetActive(false);
			EquippedTag.SetActive(true);
		}

		else {
			EquippedTag.SetActive(false);
			// Unowned guns get neither tag; their buy widgets come from GunPurchasedOrNot.
			if(PlayerPrefs.GetString("Gun" + gunCounter + "Bought") == "True"){
				purchasedTag.SetActive(true);
			}
		}
	}


	/// <summary>
	/// Armour version of CheckGunEquippedorNot, which also stops both tag animators so a tag
	/// animated by a purchase does not keep animating on the next armour.
	/// </summary>
	void CheckArmourEquippedorNot () {
		EquippedTag.GetComponent<Animator>().enabled = false;
		newPurchasedTag.GetComponent<Animator>().enabled = false;
		EquippedTag.SetActive (false);
		purchasedTag.SetActive (false);
		newPurchasedTag.SetActive (false);
		for (int i = 0; i < armourTexture.Length; i++) {
			if(i != PlayerPrefs.GetInt("ArmourEquipped")){
				PlayerPrefs.SetString ("Armour" + i + "Equipped", "False");
			}
		}

		print(PlayerPrefs.GetInt("ArmourEquipped")+ " purchased");

		//    if the current armour chosen is equipped, the isequipped tag should be visible
		if (armourCounter == PlayerPrefs.GetInt("ArmourEquipped")){
			PlayerPrefs.SetString ("Armour" + armourCounter + "Equipped", "True");
			purchasedTag.SetActive(false);
			EquippedTag.SetActive(true);
		}
		
		else {
			EquippedTag.SetActive(false);
			if(PlayerPrefs.GetString("Armour" + armourCounter + "Bought") == "True"){
				purchasedTag.SetActive(true);
			}
		}
	}

	public void GetCoinsClicked() {
		clickSound();
		buyDialogue.SetActive (false);
		// CoinsClicked closes the dialogue again and draws the coins tab for the current coins
		// index.
		CoinsClicked ();
	}

	public void cancelClicked() {
		clickSound();
		buyDialogue.SetActive (false);
	}

	/// <summary>
	/// Reached from the Buy methods when TotalCash is below the price; nothing is deducted or
	/// marked bought in that case.
	/// </summary>
	void notEnoughCash() {
		clickSound();
		buyDialogue.SetActive(true);
	}

	public void LevelSelectionLoad () {
		clickSound();
		UnityEngine.Application.LoadLevel("LevelSelectionMapNew");
	}

	public void clickSound () {
		// Plays only when SoundOn is exactly True, through an AudioSource on this same GameObject;
		// the volume scale of 2 doubles the clip's loudness relative to the source.
		if(PlayerPrefs.GetString("SoundOn") == "True")
			GetComponent<AudioSource>().PlayOneShot(buttonClick, 2f);
	}

	}
