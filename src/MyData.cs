/*
 * Holds the game's shared settings and run state in one persistent singleton that other scripts
 * reach through MyData.instance. Init restores purchases, sound and control choices, goal
 * progress, career stats and each game mode's level and money from PlayerPrefs, then creates the
 * sound manager and hooks the Google billing events. During play, SetRandomRecipe splits a product
 * total into six ingredient goals and spawns one HUD icon per goal. After that, each caught part
 * goes through GetPartOfKind, which updates goals, tip and bill and, on a top bun, banks the
 * money. Goal checks, tip-multiplier progress and purchase callbacks all reach the in-game, store
 * and kids-mode scene objects by looking them up by name.
 */
using UnityEngine;
using System.Xml.Serialization;
using System;
using Prime31;

/// <summary>
/// Init, not Awake, does the setup, so the field defaults below hold until the MonoSingleton base
/// calls it.
/// </summary>
public class MyData : MonoSingleton<MyData> {
	
	/// <summary>
	/// Init compares the saved "GameMode" string with the name kKids, so renaming a member breaks
	/// the restore of the kids mode.
	/// </summary>
	public enum GameMode
	{
		kNormal=0,
		kKids=1,
	}
	
	//*********************** Marketing links *********************
	public string iOSRateMeURL				= "https://itunes.apple.com/us/app/high-burger/idYOUR_ITUNES_APP_ID";
	public string androidRateMeURL			= "https://play.google.com/store/apps/details?id=com.example.highburger";
	public string FacebookURL				= "https://www.facebook.com/pages/High-Burger/YOUR_FACEBOOK_PAGE_ID";
	public string GooglePlusURL				= "https://plus.google.com/b/YOUR_GOOGLE_PLUS_PAGE_ID/YOUR_GOOGLE_PLUS_PAGE_ID/";
	//*********************** Ad Network *********************
	public string iOSAdConfigURL			= "http://ads.gamestudio.example/ultimate/ad-configuration/ios/com.example.highburger";
	public string AndroidAdConfigURL		= "http://ads.gamestudio.example/ultimate/ad-configuration/google/com.example.highburger";
	public string ChartBoostID				= "YOUR_CHARTBOOST_APP_ID";
	public string ChartBoostAppSignature	= "YOUR_CHARTBOOST_APP_SIGNATURE";
	public string ChartBoostIDAndroid		= "YOUR_CHARTBOOST_APP_ID_ANDROID";
	public string ChartBoostAppSignatureAndroid	= "YOUR_CHARTBOOST_APP_SIGNATURE_ANDROID";
	public string inMobiID					= "YOUR_INMOBI_APP_ID";
	public string inMobiIDAndroid			= "YOUR_INMOBI_APP_ID_ANDROID";
	public string Tap4TapID					= "YOUR_TAP4TAP_APP_ID";
	/// <summary>
	/// Ad and billing identifiers are kept as plain public fields, so scene or inspector values can
	/// replace the defaults written here.
	/// </summary>
	public bool IS_ADS_ENABLE				= true;
	public int adConfigNumberOfClick		= 2;
	public int adConfigChartboostPercent	= 50;
	public int adConfigTapForTapPercent		= 50;
	//*********************** TapJoy*********************
	public string TapJoyIDiOS				= "YOUR_TAPJOY_APP_ID_IOS";
	public string TapJoySecretKeyiOS		= "YOUR_TAPJOY_SECRET_KEY_IOS";
	public string PPEOrder1KeyiOS			= "YOUR_TAPJOY_PPE_ORDER1_KEY_IOS";
	public string PPEOrder3KeyiOS			= "YOUR_TAPJOY_PPE_ORDER3_KEY_IOS";
	public string TapJoyIDAndroid			= "YOUR_TAPJOY_APP_ID_ANDROID";
	public string TapJoySecretKeyAndroid	= "YOUR_TAPJOY_SECRET_KEY_ANDROID";
	public string PPEOrder1KeyAndroid		= "YOUR_TAPJOY_PPE_ORDER1_KEY_ANDROID";
	public string PPEOrder3KeyAndroid		= "YOUR_TAPJOY_PPE_ORDER3_KEY_ANDROID";
	//*********************** Flurry ********************
	public string FlurryID					= "YOUR_FLURRY_API_KEY_IOS";
	public string FlurryIDAndroid			= "YOUR_FLURRY_API_KEY_ANDROID";
	
	/// <summary>
	/// The level defaults of 1 stay in place unless a saved level above zero is found in Init.
	/// </summary>
	public string sCurrentSceneName			= "Main Scene";
	public int sCurrentLevel				= 1;
	public int sNormalModeLevel				= 1;
	public int sKidsModeLevel				= 1;
	/// <summary>
	/// Hearts start at 3 and ResetFlags puts them back to 3, while GetDamage clamps them at 0.
	/// </summary>
	public int sCurrentHearts				= 3;
	public float sHighScore					= 0.0f;
	
	public int sCurrentBurgersGoal			= 0; 
	public int sCurrentCheesesGoal			= 0;
	public int sCurrentCucumberGoal			= 0;
	public int sCurrentGreenSaladGoal		= 0;
	public int sCurrentOnionGoal			= 0;
	public int sCurrentTomatoGoal			= 0;
	/// <summary>
	/// The tip is a percentage of the bill, not money: GetTopOfBurger adds bill times tip divided
	/// by 100.
	/// </summary>
	public float sCurrentTip				= 0.0f;
	public float sCurrentBill				= 0.0f;
	/// <summary>
	/// The money for the current mode; GetTopOfBurger copies it into the matching per-mode field
	/// below and saves it.
	/// </summary>
	public float sAllMoneyProgress			= 0.0f;
	public float sAllMoneyProgressKidsMode	= 0.0f;
	public float sAllMoneyProgressNormalMode= 0.0f;
	/// <summary>
	/// Compared against NEEDED_ROWS_FOR_CHILLY_BOOST when a random part is drawn; only scripts
	/// outside this file update it.
	/// </summary>
	public int sCurrentBurgerRows			= 0;
	
	public bool sIsGameOver					= false;
	public bool sIsRecipeDone				= false;
	public bool sIsNewOrderAccept			= false;
	public bool sIsPauseMenuShow			= false;
	
	public GameMode sCurrentGameMode		= GameMode.kNormal;
	
	public bool sIsSoundMute				= false;
	public bool sIsTouchControl				= true;
	/// <summary>
	/// Recomputed from the screen width in CreateHudIcons, so this starting value is replaced
	/// before any icon is placed.
	/// </summary>
	private float xIconOffset				= 80f;
	
	public float sAllTimeRecord				= 0;
	/// <summary>
	/// How many products of the recipe are still unassigned while GetSingleGoal hands them out to
	/// the six ingredients.
	/// </summary>
	private int _leftProducts				= 0;
	/// <summary>
	/// Index of the ingredient GetSingleGoal fills next, 0 to 5; SetRandomRecipe resets it to 0
	/// before each split.
	/// </summary>
	private int recipeStep					= 6;
	private int currentStep;
	/// <summary>
	/// Counts the icons already placed so each new HUD icon moves one slot to the right;
	/// SetRandomRecipe resets it.
	/// </summary>
	private int ingredientsCount			= 0;
	/// <summary>
	/// A cached lookup of the in-game scene object; several methods search for it again by name,
	/// because a scene change replaces it.
	/// </summary>
	private GameObject inGameScriptObject; 
	//================================ LOADING SCREEN ========================
	public float SCREEN_WIDTH				= Screen.width;
	public float SCREEN_HEIGHT				= Screen.height;
	/// <summary>
	/// Screen height divided by 1024, set in Init; HUD spacing divides by it so icon offsets work
	/// in 1024-high units.
	/// </summary>
	public float GLOBAL_GRAPHICS_SCALE		= 1.0f;
	//========================= SOUND_MANAGER====================================
	private GameObject SOUND_MANAGER;
	//=============================Goal-Test Properties =========================
	public float sRealMetres			= 0.0f;
	/// <summary>
	/// A random part can be a chili only once sCurrentBurgerRows is strictly greater than this
	/// value.
	/// </summary>
	private const int NEEDED_ROWS_FOR_CHILLY_BOOST = 25;
	private const int PRORDUCT_STEP = 5;
	/// <summary>
	/// Set from the saved flag in Init; when true, the tip size and goal banners come from
	/// PlayerPrefs instead of these defaults.
	/// </summary>
	private bool gMustLoadGoalVarsFromPlayerPrefs = false;
	//============================================================================
	public float SINGLE_TIP				= 1.0f;
	/// <summary>
	/// Numbers of the goals shown in the three goal banners, and the next goal number to show; they
	/// are saved and restored with the tip size.
	/// </summary>
	public int gGoalBaner_1_CurrentGN	= 1;	
	public int gGoalBaner_2_CurrentGN	= 2;	
	public int gGoalBaner_3_CurrentGN	= 3;	
	public int gNextGoalNumber			= 3;
	/// <summary>
	/// Counts up to 3, and at 3 FinishIncreaseTipMultiplier sets it back to 0 and raises
	/// SINGLE_TIP.
	/// </summary>
	public int gCurrentTipMultiplierProgress	= 0;
	public bool gIsGoalMenuAnimateOver	= false;
	
	//=============================- Goal Test Stats - =============================
	private int gTotalAll				= 0;
	private int gTotalBurger			= 0;
	private int gTotalCheese			= 0;
	private int gTotalCucumber			= 0;
	private int gTotalOnion				= 0;
	private int gTotalTomato			= 0;
	private int gTotalGreenSalad		= 0;
	private int gTotalHotPapers			= 0;
	/// <summary>
	/// If above zero, AnimateGoalMenu waits this long plus 2.85 seconds instead of the fixed 0.85
	/// seconds.
	/// </summary>
	public float gTotalTimeForGoalMenuAnimate	= 0f;
	//============================= - Career Stats - ==============================
	public int sCareerOrders			= 0;
	public float sCareerWages			= 0f;
	public float sCareerBestBurger		= 0f;
	public float sCareerHighestBurger	= 0f;
	public int sCareerWorkTime			= 0;
	/// <summary>
	/// Save-me count, stored under "sSavesCounter"; Init gives 3 once and PurchaseSaveMe adds whole
	/// packs.
	/// </summary>
	public int sSavesCounter			= 0;
	//======================================= IAP ==================================
	public bool sIsRemoveAdsPurchase	= false; 
	public bool sIsKidsModePurchase		= false;
	public bool sIsSaveMeDialogShow		= false;
	public string pRemoveAds			= "hb_remove_ads"; //Remove Ads
	public string pKidsMode				= "kids_mode"; //Kids Mode
	public string pSmallPack			= "saves_pack_1"; //Saves 5 Pack
	public string pBigPack				= "saves_pack_2"; //Saves 20 Pack
	/// <summary>
	/// The counts credited when the big or small save-me product id comes back from a successful
	/// purchase.
	/// </summary>
	public int BIG_SAVE_ME_PACK			= 20;
	public int SMALL_SAVE_ME_PACK		= 5;
	public string pIBAPublicKey 		= "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
	//================================ Other Balance stuff ========================
	public float sTiltCoef 				= 0.5f;
	public string reviewDialogMeTitle	= "Pretty cool game, huh?";
	public string reviewDialogMessage	= "Please take the time and give us a good Rating! It will help us out a lot! Thank you!";
	public string iTunesAppID			= "YOUR_ITUNES_APP_ID";
	public string getMoreIOS			= "http://www.gamestudio.example/mobile-games/ios/";
	public string getMoreAndroid		= "http://www.gamestudio.example/mobile-games/Android/";
	public string feedbackAdress		= "support@gamestudio.example";
	public string feedbackSubject		= "High Burger Feedback";
	public bool startupAdShown			= false; //for free version
	public bool interactionDisabled		= false;
	
	/// <summary>
	/// The steps run in order: the scale, purchases and sound come first, then goal, career and
	/// per-mode values, and billing is hooked last. Because the mode is picked before the current
	/// level and money are copied, those copies match the mode that was restored.
	/// </summary>
	public override void Init()
	{
		// For example, a 768-pixel-high screen gives a scale of 0.75.
		GLOBAL_GRAPHICS_SCALE = Screen.height/1024.0f;
		// Purchases are stored as the string "true"; any other value, or a missing key, leaves the
		// purchase flag false.
		if(PlayerPrefs.GetString("sIsRemoveAdsPurchase") == "true")
		{
			sIsRemoveAdsPurchase = true;
		}
		if(PlayerPrefs.GetString("sIsKidsModePurchase") == "true")
		{
			sIsKidsModePurchase = true;
		}
		
		// The sound manager is made from a Resources prefab and kept across scene loads with
		// DontDestroyOnLoad, and every sound call in this class goes through it.
		if(SOUND_MANAGER == null)
		{
			UnityEngine.Object prefabSOUND_MANAGER = Resources.Load("Prefabs/sound_manager_prefab");
			SOUND_MANAGER = Instantiate(prefabSOUND_MANAGER) as GameObject;
			SOUND_MANAGER.GetComponent<SoundManagerScript>().PlayBackgroundMusic();
			DontDestroyOnLoad(SOUND_MANAGER);
		}
		
		// Music starts playing just above, so a saved mute has to pause it again at once.
		if(PlayerPrefs.GetString("MuteFlag") == "true")
		{
			sIsSoundMute = true;
			PauseBackgoundSound();
		}
		
		if(PlayerPrefs.GetString("TouchFlag") == "false")
		{
			sIsTouchControl = false;
		}
		
		// The flag is written only by FinishAnimateGoalMenu, so goal values come back only once
		// the goal menu has finished at least once.
		if(PlayerPrefs.GetString("gMustLoadGoalVarsFromPlayerPrefs") == "true")
		{
			gMustLoadGoalVarsFromPlayerPrefs = true;
		}
	
		if(gMustLoadGoalVarsFromPlayerPrefs) 
		{
			Debug.Log("Load goals vars from PPref");
			LoadGoalVarsFromPlayerPref();
		}
	
		sHighScore = PlayerPrefs.GetFloat("HighScore");
		// PlayerPrefs.GetFloat returns 0 for a missing key, so the > 0 test keeps the 0.5 default
		// until a tilt value has been saved.
		if(PlayerPrefs.GetFloat("TiltControlCoef") > 0)
		{
			sTiltCoef = PlayerPrefs.GetFloat("TiltControlCoef");
		}
		
		// Kids mode is restored only while its purchase flag is set; otherwise the game always
		// starts in normal mode.
		sCurrentGameMode =  GameMode.kNormal;
		if(sIsKidsModePurchase && PlayerPrefs.GetString("GameMode") == "kKids")
		{
			sCurrentGameMode =  GameMode.kKids;
		}
		sCareerOrders = PlayerPrefs.GetInt("sCareerOrders");
		sCareerWages = PlayerPrefs.GetFloat("sCareerWages");
		sCareerWorkTime = PlayerPrefs.GetInt("sCareerWorkTime");
		sCareerHighestBurger = PlayerPrefs.GetFloat("sCareerHighestBurger");
		sCareerBestBurger = PlayerPrefs.GetFloat("sCareerBestBurger");	
		sSavesCounter  = PlayerPrefs.GetInt("sSavesCounter");
		// One-time gift: adds 3 saves, then writes "StartSaveMeGiven" so later launches skip it.
		// With 0 saved saves the count becomes 3.
		if(PlayerPrefs.GetString("StartSaveMeGiven") != "YES"){
			sSavesCounter = sSavesCounter+3;
			PlayerPrefs.SetInt("sSavesCounter",MyData.instance.sSavesCounter);
			PlayerPrefs.SetString("StartSaveMeGiven", "YES");
		}
		// GetInt gives 0 for a missing key, so a level is restored only when a saved level above
		// zero exists.
		if(PlayerPrefs.GetInt("sNormalModeLevel") > 0)
		{
			sNormalModeLevel =  PlayerPrefs.GetInt("sNormalModeLevel");
		}
		if(PlayerPrefs.GetInt("sKidsModeLevel") > 0)
		{
			sKidsModeLevel =  PlayerPrefs.GetInt("sKidsModeLevel");
		}
		if(PlayerPrefs.GetFloat("sAllMoneyProgressKidsMode") > 0)
		{
			sAllMoneyProgressKidsMode =  PlayerPrefs.GetFloat("sAllMoneyProgressKidsMode");
		}
		if(PlayerPrefs.GetFloat("sAllMoneyProgressNormalMode") > 0)
		{
			sAllMoneyProgressNormalMode =  PlayerPrefs.GetFloat("sAllMoneyProgressNormalMode");
		}
		// Every screen reads the current level and money, so they start from the restored mode's.
		if(sCurrentGameMode == GameMode.kKids)
		{
			sCurrentLevel = sKidsModeLevel;
			sAllMoneyProgress = sAllMoneyProgressKidsMode;
		}
		else
		{
			sCurrentLevel = sNormalModeLevel;
			sAllMoneyProgress = sAllMoneyProgressNormalMode;
		}
		
		// Billing results are routed by product id; a failed or unpaid purchase goes to PurchaseFailed.
		GoogleIAB.init(pIBAPublicKey);
		GoogleIABManager.purchaseSucceededEvent += (purchase) =>
		{
			if(purchase.productId == pRemoveAds) PurchaseRemoveAds();
			if(purchase.productId == pKidsMode) PurchaseKidsMode();
			if(purchase.productId == pSmallPack) PurchaseSaveMe(SMALL_SAVE_ME_PACK);
			if(purchase.productId == pBigPack) PurchaseSaveMe(BIG_SAVE_ME_PACK);
		};
		GoogleIABManager.purchaseFailedEvent += (error) => PurchaseFailed();
	}
	
	/// <summary>
	/// Starts a new order: it clears tip and bill, gets the product total from BalanceManager,
	/// splits it among the six ingredients and builds their HUD icons. The split must come first,
	/// because the icons are made only for goals above zero.
	/// </summary>
	public void SetRandomRecipe()
	{
		sCurrentTip = 0.0f;
		sCurrentBill = 0.0f;
		// The recipe size comes from BalanceManager; if it is zero or less, GetSingleGoal assigns
		// nothing and the goals keep whatever values they had.
		_leftProducts = BalanceManager.instance.getCurrentRecipeProducts();
		recipeStep = 0;
		ingredientsCount = 0;
		GetSingleGoal();
		CreateHudIcons();
	}
	
	/// <summary>
	/// Fills one ingredient goal per call and recurses while recipeStep is at most 5. Burger,
	/// cheese and cucumber draw from under half of what is left, and the other three draw from all
	/// of it. Tomato finally takes any remainder, so with a positive total the six goals add up
	/// exactly to that total. Example with 10: burger 3 (7 left), cheese 2 (5), cucumber 1 (4),
	/// salad 2 (2), onion 0, tomato 1 plus the 1 left over, which makes 2.
	/// </summary>
	private void GetSingleGoal()
	{
		// With a positive total, each draw stays below what is left, so the total never reaches
		// zero before step 5 and all six steps run.
		if(_leftProducts > 0)
		{
			switch(recipeStep)
			{
				case 0:
					// The integer Random.Range excludes its upper bound, so with 10 left this
					// picks 0 to 4; with 1 left, (int)0.5 is 0 and the pick is 0.
					sCurrentBurgersGoal = UnityEngine.Random.Range(0, (int)(_leftProducts/2.0f));
					_leftProducts -= sCurrentBurgersGoal;
					break;
				case 1:
					sCurrentCheesesGoal = UnityEngine.Random.Range(0, (int)(_leftProducts/2.0f));
					_leftProducts -= sCurrentCheesesGoal;
					break;
				case 2:
					sCurrentCucumberGoal = UnityEngine.Random.Range(0, (int)(_leftProducts/2.0f));
					_leftProducts -= sCurrentCucumberGoal;
					break;
				case 3:
					// The draw can go up to left minus one, so at least one product always stays
					// for the steps that follow.
					sCurrentGreenSaladGoal = UnityEngine.Random.Range(0, _leftProducts);
					_leftProducts -= sCurrentGreenSaladGoal;
					break;
				case 4:
					sCurrentOnionGoal = UnityEngine.Random.Range(0, _leftProducts);
					_leftProducts -= sCurrentOnionGoal;
					break;
				case 5:
					sCurrentTomatoGoal = UnityEngine.Random.Range(0, _leftProducts);
					_leftProducts -= sCurrentTomatoGoal;
					// Moves the last remainder onto tomatoes so the recipe uses up the whole
					// product total.
					if(_leftProducts > 0)
					{
						sCurrentTomatoGoal+= _leftProducts;
						_leftProducts = 0;
					}
					break;
				default:
					break;
			}
			recipeStep++;
			if(recipeStep <= 5)
			{
				GetSingleGoal();
			}
		}
	}
	
	/// <summary>
	/// Places one icon for each goal above zero, in the order burger, cheese, tomato, cucumber,
	/// salad, onion. Each icon has x = offset + n × offset × 0.85, where n is its place in that
	/// order. On a 768×1024 screen the offset is about 109.7, so the first icon sits near 203.0 and
	/// the second near 296.2.
	/// </summary>
	private void CreateHudIcons()
	{
		// Dividing by the graphics scale first gives the width in 1024-high units, cut into 7
		// slots.
		xIconOffset = (SCREEN_WIDTH/GLOBAL_GRAPHICS_SCALE)/7.0f;
		//Burger
		if(sCurrentBurgersGoal > 0)
		{
			// The count goes up before x is worked out, so the first icon is shifted one slot past
			// the base offset.
			ingredientsCount++;
			GameObject icon_burger = Instantiate(Resources.Load("Prefabs/ICON_BURGER")) as GameObject;
			((exScreenPosition)icon_burger.GetComponent("exScreenPosition")).x = xIconOffset + ((ingredientsCount)*xIconOffset * 0.85f);
			icon_burger.transform.position = new Vector3(0.0f, 0.0f, 10.0f);
			((BurgerIndicator)icon_burger.GetComponent("BurgerIndicator")).SetCurrentIndicatorAndStartCount(GetBurgerFrameNameByNumber(1), sCurrentBurgersGoal);
			// The "BurgerIcon" tag is how GetPartOfKind finds every icon again to refresh its
			// counter.
			icon_burger.tag = "BurgerIcon";
			((BurgerIndicator)icon_burger.GetComponent("BurgerIndicator")).iconTag = 1;
		}
		//Cheese
		if(sCurrentCheesesGoal > 0)
		{
			ingredientsCount++;
			GameObject icon_cheese = Instantiate(Resources.Load("Prefabs/ICON_BURGER")) as GameObject;
			((exScreenPosition)icon_cheese.GetComponent("exScreenPosition")).x = xIconOffset + ((ingredientsCount)*xIconOffset * 0.85f);
			icon_cheese.transform.position = new Vector3(0.0f, 0.0f, 10.0f);
			((BurgerIndicator)icon_cheese.GetComponent("BurgerIndicator")).SetCurrentIndicatorAndStartCount(GetBurgerFrameNameByNumber(2), sCurrentCheesesGoal);
			icon_cheese.tag = "BurgerIcon";
			((BurgerIndicator)icon_cheese.GetComponent("BurgerIndicator")).iconTag = 2;
		}
		//Tomato
		if(sCurrentTomatoGoal > 0)
		{
			ingredientsCount++;
			GameObject icon_tomato = Instantiate(Resources.Load("Prefabs/ICON_BURGER")) as GameObject;
			((exScreenPosition)icon_tomato.GetComponent("exScreenPosition")).x = xIconOffset + ((ingredientsCount)*xIconOffset * 0.85f);
			icon_tomato.transform.position = new Vector3(0.0f, 0.0f, 10.0f);
			((BurgerIndicator)icon_tomato.GetComponent("BurgerIndicator")).SetCurrentIndicatorAndStartCount(GetBurgerFrameNameByNumber(6), sCurrentTomatoGoal);
			icon_tomato.tag = "BurgerIcon";
			((BurgerIndicator)icon_tomato.GetComponent("BurgerIndicator")).iconTag = 6;
		}
		//Cocumber
		if(sCurrentCucumberGoal > 0)
		{
			ingredientsCount++;
			GameObject icon_cucumber = Instantiate(Resources.Load("Prefabs/ICON_BURGER")) as GameObject;
			((exScreenPosition)icon_cucumber.GetComponent("exScreenPosition")).x = xIconOffset + ((ingredientsCount)*xIconOffset * 0.85f);
			icon_cucumber.transform.position = new Vector3(0.0f, 0.0f, 10.0f);
			((BurgerIndicator)icon_cucumber.GetComponent("BurgerIndicator")).SetCurrentIndicatorAndStartCount(GetBurgerFrameNameByNumber(3), sCurrentCucumberGoal);
			icon_cucumber.tag = "BurgerIcon";
			((BurgerIndicator)icon_cucumber.GetComponent("BurgerIndicator")).iconTag = 3;
		}
		//GreenSalad
		if(sCurrentGreenSaladGoal > 0)
		{
			ingredientsCount++;
			GameObject icon_green_salad = Instantiate(Resources.Load("Prefabs/ICON_BURGER")) as GameObject;
			((exScreenPosition)icon_green_salad.GetComponent("exScreenPosition")).x = xIconOffset + ((ingredientsCount)*xIconOffset * 0.85f);
			icon_green_salad.transform.position = new Vector3(0.0f, 0.0f, 10.0f);
			((BurgerIndicator)icon_green_salad.GetComponent("BurgerIndicator")).SetCurrentIndicatorAndStartCount(GetBurgerFrameNameByNumber(4), sCurrentGreenSaladGoal);
			icon_green_salad.tag = "BurgerIcon";
			((BurgerIndicator)icon_green_salad.GetComponent("BurgerIndicator")).iconTag = 4;
		}
		//Onion
		if(sCurrentOnionGoal > 0)
		{
			ingredientsCount++;
			GameObject icon_onion = Instantiate(Resources.Load("Prefabs/ICON_BURGER")) as GameObject;
			((exScreenPosition)icon_onion.GetComponent("exScreenPosition")).x = xIconOffset + ((ingredientsCount)*xIconOffset * 0.85f);
			icon_onion.transform.position = new Vector3(0.0f, 0.0f, 10.0f);
			((BurgerIndicator)icon_onion.GetComponent("BurgerIndicator")).SetCurrentIndicatorAndStartCount(GetBurgerFrameNameByNumber(5), sCurrentOnionGoal);
			icon_onion.tag = "BurgerIcon";
			((BurgerIndicator)icon_onion.GetComponent("BurgerIndicator")).iconTag = 5;
		}
	}
	
	/// <summary>
	/// Handles one caught part, using its frame name. A right part lowers its goal, adds SINGLE_TIP
	/// to the tip and the item price to the bill. A wrong part takes SINGLE_TIP off the tip when
	/// the tip is positive. After that, the tip is clamped, every icon is refreshed, the
	/// recipe-done flag is checked and the in-game counters are updated.
	/// </summary>
	public void GetPartOfKind(string type)
	{
		// Every part, the top bun and chilies included, counts toward the total-parts goals.
		gTotalAll++; //Goal Test
		switch(type)
		{
			// The top bun ends the order at once; GetTopOfBurger reads sIsRecipeDone as set by
			// earlier parts, before the check further down in this call.
			case "bread_top_frame":
				sIsGameOver = true;
				GetTopOfBurger();
				PlaySoundEffect("getRightPartSFX");
				break;
			case "burger_frame":
				gTotalBurger++;
				// The goal is checked before it is lowered, so a goal of 1 plays the final-part
				// sound on the catch that brings it to 0.
				if(sCurrentBurgersGoal > 0)
				{
					if(sCurrentBurgersGoal == 1)
					{
						PlaySoundEffect("getFinalPartSFX");
					}
					else
					{
						PlaySoundEffect("getRightPartSFX");
					}
					sCurrentBurgersGoal--;
					sCurrentTip += SINGLE_TIP;
					sCurrentBill += BalanceManager.instance.getValue("ItemPrice:BURGER");
				}
				else
				{
					// Wrong part: with SINGLE_TIP 2 and tip 1, the tip drops to -1, and the clamp
					// below sets it back to 0.
					PlaySoundEffect("getWrongPartSFX");
					if(sCurrentTip > 0)
					{
						sCurrentTip -= SINGLE_TIP;
					}
				}
				break;
			case "cheese_frame":
				gTotalCheese++;
				if(sCurrentCheesesGoal > 0)
				{
					if(sCurrentCheesesGoal == 1)
					{
						PlaySoundEffect("getFinalPartSFX");
					}
					else
					{
						PlaySoundEffect("getRightPartSFX");
					}
					sCurrentCheesesGoal--;
					sCurrentTip += SINGLE_TIP;
					sCurrentBill += BalanceManager.instance.getValue("ItemPrice:CHEESE");
				}
				else
				{
					PlaySoundEffect("getWrongPartSFX");
					if(sCurrentTip > 0)
					{
						sCurrentTip -= SINGLE_TIP;
					}
				}
				break;
			case "cucumber_frame":
				gTotalCucumber++;
				if(sCurrentCucumberGoal > 0)
				{
					if(sCurrentCucumberGoal == 1)
					{
						PlaySoundEffect("getFinalPartSFX");
					}
					else
					{
						PlaySoundEffect("getRightPartSFX");
					}
					sCurrentCucumberGoal--;
					sCurrentTip += SINGLE_TIP;
					sCurrentBill += BalanceManager.instance.getValue("ItemPrice:CUCUMBER");
				}
				else
				{
					PlaySoundEffect("getWrongPartSFX");
					if(sCurrentTip > 0)
					{
						sCurrentTip -= SINGLE_TIP;
					}
				}
				break;
			case "greensalat_frame":
				gTotalGreenSalad++;
				if(sCurrentGreenSaladGoal > 0)
				{
					if(sCurrentGreenSaladGoal == 1)
					{
						PlaySoundEffect("getFinalPartSFX");
					}
					else
					{
						PlaySoundEffect("getRightPartSFX");
					}
					sCurrentGreenSaladGoal--;
					sCurrentTip += SINGLE_TIP;
					sCurrentBill += BalanceManager.instance.getValue("ItemPrice:GREEN_SALAD");
				}
				else
				{
					PlaySoundEffect("getWrongPartSFX");
					if(sCurrentTip > 0)
					{
						sCurrentTip -= SINGLE_TIP;
					}
				}
				break;
			case "onion_frame":
				gTotalOnion++;
				if(sCurrentOnionGoal > 0)
				{
					if(sCurrentOnionGoal == 1)
					{
						PlaySoundEffect("getFinalPartSFX");
					}
					else
					{
						PlaySoundEffect("getRightPartSFX");
					}
					sCurrentOnionGoal--;
					sCurrentTip += SINGLE_TIP;
					sCurrentBill += BalanceManager.instance.getValue("ItemPrice:ONION");
				}
				else
				{
					PlaySoundEffect("getWrongPartSFX");
					if(sCurrentTip > 0)
					{
						sCurrentTip -= SINGLE_TIP;
					}
				}
				break;
			case "tomato_frame":
				gTotalTomato++;
				if(sCurrentTomatoGoal > 0)
				{
					if(sCurrentTomatoGoal == 1)
					{
						PlaySoundEffect("getFinalPartSFX");
					}
					else
					{
						PlaySoundEffect("getRightPartSFX");
					}
					sCurrentTomatoGoal--;
					sCurrentTip += SINGLE_TIP;
					sCurrentBill += BalanceManager.instance.getValue("ItemPrice:TOMATO");
				}
				else
				{
					PlaySoundEffect("getWrongPartSFX");
					if(sCurrentTip > 0)
					{
						sCurrentTip -= SINGLE_TIP;
					}
				}
				break;
			// Chilies only count toward the chili goals; they change no goal, tip or bill.
			case "chili_frame_animate":
				gTotalHotPapers++;
				break;
			default:
				break;
		}
		// Lowering by a whole SINGLE_TIP can overshoot below zero, so the tip is clamped here for
		// every part type.
		if(sCurrentTip < 0)
		{
			sCurrentTip = 0;
		}
		// Icons are found by tag on each call, so icons made by any SetRandomRecipe call are
		// refreshed as long as they still exist.
		GameObject[] iconsObjects = GameObject.FindGameObjectsWithTag("BurgerIcon");
		foreach(GameObject iconObj in iconsObjects)
		{
			((BurgerIndicator)iconObj.GetComponent("BurgerIndicator")).UpdateScore();
		}
		
		// The order is complete only when all six goals are zero; after that,
		// GetBurgerFrameNameByNumber starts swapping parts for top buns.
		if( sCurrentBurgersGoal == 0 && sCurrentCheesesGoal == 0 && sCurrentCucumberGoal == 0 && 
			sCurrentGreenSaladGoal == 0 && sCurrentOnionGoal == 0 && sCurrentTomatoGoal == 0)
		{
			sIsRecipeDone = true;
		}
		// Looked up again here because the scene object may have been replaced since the last time
		// it was cached.
		inGameScriptObject = GameObject.Find("InGameScriptObject");
		((InGameSceneScript)inGameScriptObject.GetComponent("InGameSceneScript")).UpdateBillAndTipCounters();
	}
	
	/// <summary>
	/// Banks the order's money into the total for the current mode, saves it, and hands the outcome
	/// to the in-game scene.
	/// </summary>
	private void GetTopOfBurger()
	{
		inGameScriptObject = GameObject.Find("InGameScriptObject");
		// Example: a bill of 10 with a tip of 5 adds 10 + 5 × 10 / 100 = 10.5.
		sAllMoneyProgress += sCurrentBill + (sCurrentTip*sCurrentBill)/100.0f;
		// Only the total for the active mode is updated and saved, so normal and kids progress
		// stay apart.
		if(MyData.instance.sCurrentGameMode == GameMode.kNormal)
		{
			sAllMoneyProgressNormalMode = sAllMoneyProgress;
			PlayerPrefs.SetFloat("sAllMoneyProgressNormalMode", sAllMoneyProgressNormalMode);
		}
		if(MyData.instance.sCurrentGameMode == GameMode.kKids)
		{
			sAllMoneyProgressKidsMode = sAllMoneyProgress;
			PlayerPrefs.SetFloat("sAllMoneyProgressKidsMode", sAllMoneyProgressKidsMode);
		}
		((InGameSceneScript)inGameScriptObject.GetComponent("InGameSceneScript")).GetTopOfBurger(sIsRecipeDone);
	}
	
	/// <summary>
	/// Turns a part number into a frame name: 0 is the top bun, 1–6 are burger, cheese, cucumber,
	/// salad, onion and tomato, and 7 is a random part. Any other number gives tomato. Once the
	/// recipe is done, each ingredient number has an even chance of coming back as a top bun.
	/// </summary>
	public string GetBurgerFrameNameByNumber(int type)
	{
		string retString = "";
		int greenSaladOnionChance = 0;
		// Drawn once per call and only after the recipe is done, so ingredient numbers give their
		// own frame every time while the order is still open.
		if(sIsRecipeDone)
		{
			greenSaladOnionChance = UnityEngine.Random.Range(0, 2);
		}
		switch(type)
		{
			case 0:
				retString = "bread_top_frame";
				break;
			case 1:
				if(greenSaladOnionChance == 0)
				{
					retString = "burger_frame";
				}
				else
				{
					retString = "bread_top_frame";
				}
				break;
			case 2:
				if(greenSaladOnionChance == 0)
				{
					retString = "cheese_frame";
				}
				else
				{
					retString = "bread_top_frame";
				}
				break;
			case 3:
				if(greenSaladOnionChance == 0)
				{
					retString = "cucumber_frame";
				}
				else
				{
					retString = "bread_top_frame";
				}
				break;
			case 4:
				if(greenSaladOnionChance == 0)
				{
					retString = "greensalat_frame";
				}
				else
				{
					retString = "bread_top_frame";
				}
				break;
			case 5:
				if(greenSaladOnionChance == 0)
				{
					retString = "onion_frame";
				}
				else
				{
					retString = "bread_top_frame";
				}
				break;
			case 6:
				if(greenSaladOnionChance == 0)
				{
					retString = "tomato_frame";
				}
				else
				{
					retString = "bread_top_frame";
				}
				break;
			// Random part: above the row limit it is a chili half of the time. Otherwise the
			// recursion draws 0 to 6, which never comes back to 7, so it goes at most one level
			// deep.
			case 7:
				if(sCurrentBurgerRows > NEEDED_ROWS_FOR_CHILLY_BOOST)
				{
					int isChilly = UnityEngine.Random.Range(0, 2);
					if(isChilly == 1)
					{
						retString = "chili_frame_animate";
					}
					else
					{
						retString = GetBurgerFrameNameByNumber(UnityEngine.Random.Range(0, 7));
					}
				}
				else
				{
					retString = GetBurgerFrameNameByNumber(UnityEngine.Random.Range(0, 7));
				}
				break;
			default:
				retString = "tomato_frame";
				break;
		}
		return retString;
	}
	
	/// <summary>
	/// Takes hearts away and updates the heart counter. When hearts reach zero or fewer, they are
	/// clamped to 0, the run is marked as over and unfinished, and the end is put off by the given
	/// timeout.
	/// </summary>
	public void GetDamage(int demage, float invokeGameOverTimeout)
	{
		sCurrentHearts -= demage;
		// Found only if not cached yet; the cached reference is also what FinishGetDamage uses
		// after the delay.
		if(inGameScriptObject == null)
		{
			inGameScriptObject = GameObject.Find("InGameScriptObject");
		}
		if(sCurrentHearts > 0)
		{
			inGameScriptObject.GetComponent<InGameSceneScript>().UpdateHeartCounter();	
		}
		else
		{
			sCurrentHearts = 0;
			inGameScriptObject.GetComponent<InGameSceneScript>().UpdateHeartCounter();
			sIsGameOver = true;
			sIsRecipeDone = false;
			// Invoke calls the method by name after the timeout, so renaming FinishGetDamage
			// silently stops the game-over call.
			Invoke("FinishGetDamage", invokeGameOverTimeout);
		}
	}
	
	/// <summary>
	/// Sends false because the run ended through damage, not a finished recipe.
	/// </summary>
	private void FinishGetDamage()
	{
		((InGameSceneScript)inGameScriptObject.GetComponent("InGameSceneScript")).GetTopOfBurger(false);
	}
	
	/// <summary>
	/// Uses the cached scene object without looking it up, so it depends on an earlier method
	/// having set inGameScriptObject.
	/// </summary>
	public void UpdateTotalMoneyCounter(int parts, float partPrice)
	{
		inGameScriptObject.GetComponent<InGameSceneScript>().UpdateOrderCounter( (float)(parts*partPrice) );
	}
	
	/// <summary>
	/// Puts per-order state back to the start of a run: flags off, tip and bill zero, and 3 hearts.
	/// </summary>
	public void ResetFlags()
	{
		sIsGameOver = false;
		sIsRecipeDone = false;
		sIsNewOrderAccept = false;
		
		sCurrentTip = 0;
		sCurrentBill = 0;
		sCurrentHearts = 3;
	}
	
	/// <summary>
	/// Loads the scene through AutoFade, passing 0.25 for both timing arguments and black as the
	/// colour.
	/// </summary>
	public void replaceScene(string targetSceneName)
	{
		AutoFade.LoadLevel(targetSceneName, 0.25f, 0.25f, Color.black);
	}
	
	/// <summary>
	/// Shows or hides an object together with all its child renderers. The root object must have a
	/// Renderer of its own, because the first line uses it directly.
	/// </summary>
	public void ChangeGameObjectVisibility(GameObject gObj, bool visibleFlag)
	{
		gObj.renderer.enabled = visibleFlag;
		//ALso for the sprite entity children
		Renderer[] renderComponents = gObj.GetComponentsInChildren<Renderer> () as Renderer[];
		foreach(Renderer comp in renderComponents)
		{
			comp.enabled = visibleFlag;
		}
	}
	
	/// <summary>
	/// Mute is checked only here for sound effects; music is paused on its own through
	/// PauseBackgoundSound.
	/// </summary>
	public void PlaySoundEffect(string _clipName)
	{
		if(sIsSoundMute)
		{return;}
		SOUND_MANAGER.GetComponent<SoundManagerScript>().PlaySFXWithName(_clipName);
	}
	
	/// <summary>
	/// These music calls don't check sIsSoundMute; they pass straight on to the sound manager.
	/// </summary>
	public void PauseBackgoundSound()
	{
		SOUND_MANAGER.GetComponent<SoundManagerScript>().PauseBackgoundSound();
	}
	
	public void ResumeBackgroundSound()
	{
		SOUND_MANAGER.GetComponent<SoundManagerScript>().ResumeBackgroundSound();
	}
	
	public void ChangeBackgroundMusicVolume(float vol)
	{
		SOUND_MANAGER.GetComponent<SoundManagerScript>().ChangeBackgroundMusicVolume(vol);
	}
	
	//============ Purchase methodss
	public void PurchaseRemoveAds()
	{
		// The flag is set first and saved as "true", which Init reads back; the store button is
		// hidden only when the store scene is loaded.
		sIsRemoveAdsPurchase = true;
		GameObject StoreSceneScriptObject = GameObject.Find("StoreSceneScriptObject");
		if(StoreSceneScriptObject)
		{
			((StoreSceneScript)StoreSceneScriptObject.GetComponent("StoreSceneScript")).HideRemoveAdsButton();
		}
		PlayerPrefs.SetString("sIsRemoveAdsPurchase", "true");
	}
	
	/// <summary>
	/// Buying kids mode also unlocks ad removal through PurchaseRemoveAds, and it opens the kids
	/// menu if that scene is present.
	/// </summary>
	public void PurchaseKidsMode()
	{
		sIsKidsModePurchase = true;
		GameObject KidsModeScriptObject = GameObject.Find("KidsModeScriptObject");
		if(KidsModeScriptObject)
		{
			((KidsModeSceneScript)KidsModeScriptObject.GetComponent("KidsModeSceneScript")).LoadKidsModeMainMenu();
		}
		PlayerPrefs.SetString("sIsKidsModePurchase", "true");
		PurchaseRemoveAds();
	}
	
	/// <summary>
	/// Adds the pack size to the saves and stores it. It then refreshes the store counter and
	/// returns the in-game scene from the store, but only for the scenes that are loaded.
	/// </summary>
	public void PurchaseSaveMe(int count)
	{
		sSavesCounter = sSavesCounter + count;
		PlayerPrefs.SetInt("sSavesCounter",MyData.instance.sSavesCounter);

		GameObject StoreSceneScriptObject = GameObject.Find("StoreSceneScriptObject");
		if(StoreSceneScriptObject)
		{
			((StoreSceneScript)StoreSceneScriptObject.GetComponent("StoreSceneScript")).UpdateSaveMeCounter();
		}
		
		GameObject InGameScriptObject = GameObject.Find("InGameScriptObject");
		if(InGameScriptObject)
		{
			((InGameSceneScript)InGameScriptObject.GetComponent("InGameSceneScript")).ReturnFromStore();
		}
	}
	
	/// <summary>
	/// Tells every loaded purchase scene that the purchase failed, so whichever screen began it can
	/// reset its interface.
	/// </summary>
	public void PurchaseFailed()
	{
		GameObject KidsModeScriptObject = GameObject.Find("KidsModeScriptObject");
		if(KidsModeScriptObject)
		{
			((KidsModeSceneScript)KidsModeScriptObject.GetComponent("KidsModeSceneScript")).PurchaseKidModeFailed();
		}
		GameObject StoreSceneScriptObject = GameObject.Find("StoreSceneScriptObject");
		if(StoreSceneScriptObject)
		{
			((StoreSceneScript)StoreSceneScriptObject.GetComponent("StoreSceneScript")).PurchaseFailed();
		}
		
		GameObject InGameScriptObject = GameObject.Find("InGameScriptObject");
		if(InGameScriptObject)
		{
			((InGameSceneScript)InGameScriptObject.GetComponent("InGameSceneScript")).ReturnFromStore();
		}
	}
	
	//================================================================================
	//=============== -= GOAL TESTS METHODS =-=======================================
	//================================================================================
	
	public void ResetGoalVarsAndFlags()
	{
		// Clears the per-run counts and metres used by the goal checks; banner numbers and tip
		// size are not touched.
		sRealMetres = 0.0f;
		gTotalAll = 0;
		gTotalBurger = 0;
		gTotalCheese = 0;
		gTotalCucumber = 0;
		gTotalOnion = 0;
		gTotalTomato = 0;
		gTotalGreenSalad = 0;
		gTotalHotPapers = 0;
		gIsGoalMenuAnimateOver = false;
		gTotalTimeForGoalMenuAnimate = 0f;
	}
	
	/// <summary>
	/// Gets the localized text for goals 1 to 30; any other number gets the "NoMoreGoals" text.
	/// </summary>
	public string GetCurrentGoalString(int goalNumber)
	{
		
		string retString = "No more goals";
		switch(goalNumber)
		{
			case 1:
				retString = LocalizationManager.instance.getString("Goal1");
				break;
			case 2:
				retString = LocalizationManager.instance.getString("Goal2");
				break;
			case 3:
				retString = LocalizationManager.instance.getString("Goal3");
				break;
			case 4:
				retString = LocalizationManager.instance.getString("Goal4");
				break;
			case 5:
				retString = LocalizationManager.instance.getString("Goal5");
				break;
			case 6:
				retString = LocalizationManager.instance.getString("Goal6");
				break;
			case 7:
				retString = LocalizationManager.instance.getString("Goal7");
				break;
			case 8:
				retString = LocalizationManager.instance.getString("Goal8");
				break;
			case 9:
				retString = LocalizationManager.instance.getString("Goal9");
				break;
			case 10:
				retString = LocalizationManager.instance.getString("Goal10");
				break;
			case 11:
				retString = LocalizationManager.instance.getString("Goal11");
				break;
			case 12:
				retString = LocalizationManager.instance.getString("Goal12");
				break;
			case 13:
				retString = LocalizationManager.instance.getString("Goal13");
				break;
			case 14:
				retString = LocalizationManager.instance.getString("Goal14");
				break;
			case 15:
				retString = LocalizationManager.instance.getString("Goal15");
				break;
			case 16:
				retString = LocalizationManager.instance.getString("Goal16");
				break;
			case 17:
				retString = LocalizationManager.instance.getString("Goal17");
				break;
			case 18:
				retString = LocalizationManager.instance.getString("Goal18");
				break;
			case 19:
				retString = LocalizationManager.instance.getString("Goal19");
				break;
			case 20:
				retString = LocalizationManager.instance.getString("Goal20");
				break;
			case 21:
				retString = LocalizationManager.instance.getString("Goal21");
				break;
			case 22:
				retString = LocalizationManager.instance.getString("Goal22");
				break;
			case 23:
				retString = LocalizationManager.instance.getString("Goal23");
				break;
			case 24:
				retString = LocalizationManager.instance.getString("Goal24");
				break;
			case 25:
				retString = LocalizationManager.instance.getString("Goal25");
				break;
			case 26:
				retString = LocalizationManager.instance.getString("Goal26");
				break;
			case 27:
				retString = LocalizationManager.instance.getString("Goal27");
				break;  
			case 28:
				retString = LocalizationManager.instance.getString("Goal28");
				break;  
			case 29:
				retString = LocalizationManager.instance.getString("Goal29");
				break;  
			case 30:
				retString = LocalizationManager.instance.getString("Goal30");
				break; 
			default:
				retString = LocalizationManager.instance.getString("NoMoreGoals");
				break; 
		}
		
		return retString;

	}
	
	/// <summary>
	/// Checks one goal against the current run's counts, metres and level. Goal numbers outside 1
	/// to 30 always give false. Every call that gives true also logs an analytics event, so
	/// checking the same goal again logs it again.
	/// </summary>
	public bool IsCurrentGoalComplete(int goalNumber)
	{
		bool retBool = false;
		switch(goalNumber)
		{
			case 1:
				if(sCurrentLevel >=2)
				{
					retBool = true;
				}
				break;
			case 2:
				if(gTotalAll >=10)
				{
					retBool = true;
				}
				break;
			case 3:
				if(sRealMetres >= 5f)
				{
					retBool = true;
				}
				break;
			case 4:
				if(gTotalHotPapers >= 2)
				{
					retBool = true;
				}
				break;
			case 5:
				if(gTotalOnion >= 7)
				{
					retBool = true;
				}
				break;
			case 6:
				// Goals like this one need distance with no chili caught in the same run; a single
				// chili rules them out until the counts are reset.
				if(sRealMetres >= 50f && gTotalHotPapers == 0)
				{
					retBool = true;
				}
				break;
			case 7:
				if(gTotalGreenSalad >= 10)
				{
					retBool = true;
				}
				break;
			case 8:
				if(sCurrentLevel >= 6)
				{
					retBool = true;
				}
				break;
			case 9:
				if(sRealMetres >= 150f)
				{
					retBool = true;
				}
				break;
			case 10:
				if(gTotalAll >= 50)
				{
					retBool = true;
				}
				break;
			case 11:
				if(gTotalHotPapers >= 7)
				{
					retBool = true;
				}
				break;
			case 12:
				if(gTotalBurger >= 15)
				{
					retBool = true;
				}
				break;
			case 13:
				if(sRealMetres >= 150f && gTotalHotPapers == 0)
				{
					retBool = true;
				}
				break;
			case 14:
				if(sCurrentLevel >= 11)
				{
					retBool = true;
				}
				break;
			case 15:
				if(gTotalTomato >= 30)
				{
					retBool = true;
				}
				break;
			case 16:
				if(gTotalAll >= 75)
				{
					retBool = true;
				}
				break;
			case 17:
				if(gTotalHotPapers >= 12)
				{
					retBool = true;
				}
				break;
			case 18:
				if(sRealMetres >= 1000f)
				{
					retBool = true;
				}
				break;
			case 19:
				if(gTotalCucumber >= 40)
				{
					retBool = true;
				}
				break;
			case 20:
				if(gTotalAll >= 200)
				{
					retBool = true;
				}
				break;
			case 21:
				if(sRealMetres >= 300f && gTotalHotPapers == 0)
				{
					retBool = true;
				}
				break;
			case 22:
				if(sCurrentLevel >= 21)
				{
					retBool = true;
				}
				break;
			case 23:
				if(sRealMetres >= 5000f)
				{
					retBool = true;
				}
				break;
			case 24:
				if(gTotalCheese >= 55)
				{
					retBool = true;
				}
				break;
			case 25:
				if(gTotalHotPapers >= 15)
				{
					retBool = true;
				}
				break;
			case 26:
				if(gTotalAll >= 500)
				{
					retBool = true;
				}
				break;  
			case 27:
				if(gTotalBurger >= 70)
				{
					retBool = true;
				}
				break;
			case 28:
				if(sRealMetres >= 600f && gTotalHotPapers == 0)
				{
					retBool = true;
				}
				break;
			case 29:
				if(sRealMetres >= 25000f)
				{
					retBool = true;
				}
				break;
			case 30:
				if(sCurrentLevel >= 31)
				{
					retBool = true;
				}
				break;
			default:
				
				break;	
		}
		if(retBool == true)
		{
			FlurryAnalytics.logEvent("Goal "+goalNumber+" is complete", false);
		}
		return retBool;
	}
	
	//============ TIP MULTIPLIER METHODS ==============
	public void IncreaseTipMultiplierProgress()
	{
		
		// Adds one step of progress and refreshes the progress bar; on the third step the reset
		// and tip raise are queued. The cached scene object is refreshed here because
		// FinishIncreaseTipMultiplier uses it.
		inGameScriptObject = GameObject.Find("InGameScriptObject");
		gCurrentTipMultiplierProgress++;
		// Exactly 3, not 3 or more, so the count has to be set back to 0 in
		// FinishIncreaseTipMultiplier before it can trigger again.
		if(gCurrentTipMultiplierProgress == 3)
		{
			Invoke("FinishIncreaseTipMultiplier", 0f);
		}
		((InGameSceneScript)inGameScriptObject.GetComponent("InGameSceneScript")).IncreaseGoalProgressBar();
	}
	
	/// <summary>
	/// Example: with progress at 3 and SINGLE_TIP 1, progress goes to 0 and SINGLE_TIP to 2, which
	/// is saved at once so the larger tip survives a restart.
	/// </summary>
	private void FinishIncreaseTipMultiplier()
	{
		PlaySoundEffect("getRightPartSFX");
		gCurrentTipMultiplierProgress = 0;
		SINGLE_TIP++;
		SaveGoalVarsToPlayerPref();
		((InGameSceneScript)inGameScriptObject.GetComponent("InGameSceneScript")).IncreaseGoalProgressBar();
		((InGameSceneScript)inGameScriptObject.GetComponent("InGameSceneScript")).PunchTipMultiplierLabel();
	}
	
	//============ AnimateGoalMenu METHOD ==============
	public void AnimateGoalMenu()
	{
		// Waits for the goal animations: a total of 1.5 seconds gives a delay of 4.35 seconds, and
		// no animation time gives 0.85 seconds.
		if(gTotalTimeForGoalMenuAnimate > 0f)
		{
			Invoke("FinishAnimateGoalMenu",gTotalTimeForGoalMenuAnimate+2.85f);
		}
		else
		{
			Invoke("FinishAnimateGoalMenu", 0.85f);
		}
	}
	
	/// <summary>
	/// Saves the goal values and sets the load flag, so the next Init restores them; nothing
	/// happens if no scene object has been cached.
	/// </summary>
	private void FinishAnimateGoalMenu()
	{
		if(inGameScriptObject)
		{
			PlayerPrefs.SetString("gMustLoadGoalVarsFromPlayerPrefs", "true");
			SaveGoalVarsToPlayerPref();
			((InGameSceneScript)inGameScriptObject.GetComponent("InGameSceneScript")).AnimateGoalMenu();
		}
	}
	
	//============ Load/Save goal vars from/to PPrefs
	private void LoadGoalVarsFromPlayerPref()
	{
		// PlayerPrefs returns 0 for missing keys, so this relies on SaveGoalVarsToPlayerPref
		// having run before the load flag was set.
		SINGLE_TIP = PlayerPrefs.GetFloat("SINGLE_TIP");
		gGoalBaner_1_CurrentGN = PlayerPrefs.GetInt("gGoalBaner_1_CurrentGN");
		gGoalBaner_2_CurrentGN = PlayerPrefs.GetInt("gGoalBaner_2_CurrentGN");
		gGoalBaner_3_CurrentGN = PlayerPrefs.GetInt("gGoalBaner_3_CurrentGN");
		gNextGoalNumber = PlayerPrefs.GetInt("gNextGoalNumber");
		gCurrentTipMultiplierProgress = PlayerPrefs.GetInt("gCurrentTipMultiplierProgress");
		
		Debug.Log("-============ LOAD =============----");
		Debug.Log("TIP:"+PlayerPrefs.GetFloat("SINGLE_TIP"));
		Debug.Log("Baner 1:"+PlayerPrefs.GetInt("gGoalBaner_1_CurrentGN"));
		Debug.Log("Baner 2:"+PlayerPrefs.GetInt("gGoalBaner_2_CurrentGN"));
		Debug.Log("Baner 3:"+PlayerPrefs.GetInt("gGoalBaner_3_CurrentGN"));
		Debug.Log("Next goal:"+PlayerPrefs.GetInt("gNextGoalNumber"));
		Debug.Log("Progress:"+PlayerPrefs.GetInt("gCurrentTipMultiplierProgress"));
		
	}
	
	/// <summary>
	/// Writes the same six keys that LoadGoalVarsFromPlayerPref reads; those two methods must keep
	/// the same key names.
	/// </summary>
	public void SaveGoalVarsToPlayerPref()
	{
		PlayerPrefs.SetFloat("SINGLE_TIP", SINGLE_TIP);
		PlayerPrefs.SetInt("gGoalBaner_1_CurrentGN", gGoalBaner_1_CurrentGN);
		PlayerPrefs.SetInt("gGoalBaner_2_CurrentGN", gGoalBaner_2_CurrentGN);
		PlayerPrefs.SetInt("gGoalBaner_3_CurrentGN", gGoalBaner_3_CurrentGN);
		PlayerPrefs.SetInt("gNextGoalNumber", gNextGoalNumber);
		PlayerPrefs.SetInt("gCurrentTipMultiplierProgress", gCurrentTipMultiplierProgress);
	}
	
	/// <summary>
	/// Formats seconds as two-digit days, hours and minutes, and drops the seconds. For example,
	/// 90061 seconds is 1 day, 1 hour, 1 minute and 1 second, shown as "01d:01h:01m".
	/// </summary>
	public string SecondsToTimer(int timer)
    {
        TimeSpan timespan = TimeSpan.FromSeconds(timer);
        // D2 pads only up to two digits, so 100 days or more shows three digits of days.
        string timeStr = string.Format("{0:D2}d:{1:D2}h:{2:D2}m", timespan.Days, timespan.Hours, timespan.Minutes );
        return timeStr;
    }
}
