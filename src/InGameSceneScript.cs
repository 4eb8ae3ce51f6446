/*
 * Runs one burger-stacking round. Start finds scene objects by name, builds the on-screen buttons,
 * fills labels from the shared data and localization singletons, and decides whether the goals
 * panel or the order panel opens first. Update turns camera height into an altimeter reading and a
 * sky tint, and routes Escape and taps through flags held here (isGoalsMenuShow, isOrderMenuShow,
 * isOrderAnimate) and on MyData (sIsNewOrderAccept, sIsGameOver, sIsRecipeDone,
 * gIsGoalMenuAnimateOver). GetTopOfBurger ends the round: success runs a chain of delayed Invoke
 * calls that totals the money, and failure opens the save-me dialog or the failed panel. Progress,
 * high score and career figures go to PlayerPrefs as they change.
 */
using System;
using System.IO;
using UnityEngine;
using Prime31;
using System.Collections;

public class InGameSceneScript : UnityEngine.MonoBehaviour
{
	private exSpriteBorder skyCover;
	
	private Transform mainCameraTransform;
	
	/// <summary>
	/// Camera rise above baseHigh in world units. Update recomputes it every frame, and it feeds
	/// the altimeter and the sky tint.
	/// </summary>
	private float metres;
	
	/// <summary>
	/// Camera y captured in Start. It is the zero point for every altitude figure in this class.
	/// </summary>
	private float baseHigh;
	
	/// <summary>
	/// Alpha for the sky cover, from metres / 12. It only takes effect while below 255.
	/// </summary>
	private int darkness;
	
	private GameObject iconPartIndicator;
	
	private GameObject OrderHolder;
	
	private GameObject HighScoreMark;
	
	private GameObject OrderUpLabel;
	
	private GameObject OrderFaildLabel;
	
	private GameObject NewOrderLabel;
	
	private GameObject OrderTipLabel;
	
	private GameObject OrderTotalLabel;
	
	private exSpriteFont billLabel;
	
	private exSpriteFont tipLabel;
	
	private exSpriteFont moneyLabel;
	
	private exSpriteFont orderHUDLabel;
	
	private exSpriteFont altimeterLabel;
	
	private GameObject OrderCharacter;
	
	private GameObject BurgerOrderIcon;
	
	private GameObject CheeseOrderIcon;
	
	private GameObject TomatoOrderIcon;
	
	private GameObject CucumberOrderIcon;
	
	private GameObject GreenSaladOrderIcon;
	
	private GameObject OnionOrderIcon;
	
	private GameObject tapToContinueLabel;
	
	private exSpriteBorder OrderBorder;
	
	private GameObject mainBurgerPart;
	
	/// <summary>
	/// True while the order panel is up and waiting to be accepted. MadeNewOrder sets it and
	/// StartMadeBurger clears it.
	/// </summary>
	private bool isOrderMenuShow;
	
	/// <summary>
	/// While true, taps and Escape cannot accept an order or move past the game-over panels.
	/// DisableOrderAnimateFlag and AddTotalToAllMoney clear it.
	/// </summary>
	private bool isOrderAnimate;
	
	/// <summary>
	/// One more than the number of ingredient icons SetReciepeProductsIcon filled. It sets the
	/// delays of the order-up tip animation.
	/// </summary>
	private int PartsIconsCount;
	
	/// <summary>
	/// Running total shown on the order panel. Only UpdateOrderCounter adds to it.
	/// </summary>
	private float currentReciepeTotalMoney;
	
	/// <summary>
	/// sAllMoneyProgress as it stood when the scene started. Quit and the game-over tap use it as
	/// the high-score candidate.
	/// </summary>
	private float startWithThisMoney;
	
	private GameObject pigMoneyBox;
	
	private GameObject singleCoin;
	
	private GameObject GoalHolder;
	
	private GameObject GoalsLabel;
	
	private GameObject GoalBaner_1;

	private GameObject GoalBaner_2;
	
	private GameObject GoalBaner_3;
	
	private GameObject TipMultyplierLabel;
	
	private GameObject GoalProgressBar;
	
	private GameObject GoalTapToContinueLabel;
	
	/// <summary>
	/// Starts true. The end of Start sets it to thereIsMoreGoals, and the first level-1 tap clears
	/// it.
	/// </summary>
	private bool isGoalsMenuShow = true;
	
	/// <summary>
	/// False once every goal banner reports the no-more-goals text. The goals panel is then never
	/// shown, and a finished order reloads the scene directly.
	/// </summary>
	private bool thereIsMoreGoals = true;
	
	private GameObject heartsIndicator;
	
	private GameObject hitIndicator;
	
	/// <summary>
	/// Time.time when the player accepts the order. On success the elapsed whole seconds go into
	/// the career work time.
	/// </summary>
	private float gameStartAt;
	
	private GameObject saveMeDialog;
	
	private GameObject allSaveMeLabel;
	
	private GameObject titleSaveMeDialog;
	
	private UIButton saveDialogYesButton;
	
	private UIButton saveDialogNoButton;
	
	private UIButton shareButton;
	
	private UIButton smallPackButton;
	
	private UIButton bigPackButton;
	
	private UIButton cancelButton;
	
	private GameObject connectionLabel;
	
	private GameObject loadingIndicator;
	
	/// <summary>
	/// True while the save-me dialog is open. PauseButtonPress returns early while it is set.
	/// </summary>
	private bool isSaveMenuShow;
	
	private void Start()
	{
		// The pause flag is cleared and the sound and control settings are logged once per scene
		// start.
		MonoSingleton<MyData>.instance.sIsPauseMenuShow = false;
		if (MonoSingleton<MyData>.instance.sIsSoundMute)
		{
			FlurryAnalytics.logEvent("Mute On");
		}
		else
		{
			FlurryAnalytics.logEvent("Mute Off");
		}
		if (!MonoSingleton<MyData>.instance.sIsTouchControl)
		{
			// -1 is Unity's never-sleep timeout. It is applied only for tilt control, and it stays
			// in force after this scene.
			Screen.sleepTimeout = -1;
			FlurryAnalytics.logEvent("Play with TILT");
		}
		else
		{
			FlurryAnalytics.logEvent("Play with TOUCH");
		}
		// The save-me counter label shows how many saves remain.
		MonoSingleton<MyData>.instance.sIsSaveMeDialogShow = false;
		saveMeDialog = GameObject.Find("SaveMeDialog");
		allSaveMeLabel = GameObject.Find("SaveMeAllHeartsLabel");
		((exSpriteFont)allSaveMeLabel.GetComponent("exSpriteFont")).text = "X " + MonoSingleton<MyData>.instance.sSavesCounter;
		titleSaveMeDialog = GameObject.Find("SaveMeLabel");
		((exSpriteFont)titleSaveMeDialog.GetComponent("exSpriteFont")).text = MonoSingleton<LocalizationManager>.instance.getString("SaveMeTitle");
		// Yes sits 182 scaled units left of centre and No sits 74 right of centre, both at 55% of
		// screen height. For a width of 800 at scale 1, that puts Yes at x 218 and No at x 474.
		// Both buttons start hidden until SaveMeFunction shows them.
		this.saveDialogYesButton = UIButton.create("hb_yes.png", "hb_yes_down.png", (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH / 2f - 182f * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE), (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT * 0.55f));
		this.saveDialogYesButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
		this.saveDialogYesButton.onTouchUpInside += delegate(UIButton sender)
		{
			SaveMeYesButtonPress();
		};
		this.saveDialogYesButton.autoRefreshPositionOnScaling = false;
		this.saveDialogYesButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE * 0.85f, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE * 0.85f, 1f);
		this.saveDialogNoButton = UIButton.create("hb_no.png", "hb_no_down.png", (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH / 2f + 74f * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE), (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT * 0.55f));
		this.saveDialogNoButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
		this.saveDialogNoButton.onTouchUpInside += delegate(UIButton sender)
		{
			SaveMeNoButtonPress();
		};
		this.saveDialogNoButton.autoRefreshPositionOnScaling = false;
		this.saveDialogNoButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE * 0.85f, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE * 0.85f, 1f);
		this.saveDialogYesButton.hidden = true;
		this.saveDialogNoButton.hidden = true;
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(saveMeDialog, false);
		string normalImageName = "hb_share.png";
		string highlightedImageName = "hb_share_down.png";
		// The share button is inset 156 by 64 scaled units from the screen corner. It stays hidden
		// until GetTopOfBurger succeeds.
		this.shareButton = UIButton.create(normalImageName, highlightedImageName, (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH - 156f * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE), (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT - 64f * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE));
		this.shareButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
		this.shareButton.onTouchUpInside += delegate(UIButton sender)
		{
			ShareButtonPress();
		};
		this.shareButton.autoRefreshPositionOnScaling = false;
		this.shareButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE * 0.625f, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE * 0.625f, 1f);
		this.shareButton.hidden = true;
		// These are the store panel buttons: small pack 75 scaled units above centre, big pack 50
		// below, cancel 175 below. All three stay hidden until PurchaseMoreSaveMe shows them.
		this.smallPackButton = UIButton.create("hb_small_packs_button.png", "hb_packs_down.png", (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH / 2f - 255f * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE), (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT / 2f - 75f * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE));
		this.smallPackButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
		this.smallPackButton.onTouchUpInside += delegate(UIButton sender)
		{
			SmallPackButtonPress();
		};
		this.smallPackButton.autoRefreshPositionOnScaling = false;
		this.smallPackButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1f);
		this.smallPackButton.hidden = true;
		this.bigPackButton = UIButton.create("hb_large_packs_button.png", "hb_packs_down.png", (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH / 2f - 255f * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE), (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT / 2f + 50f * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE));
		this.bigPackButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
		this.bigPackButton.onTouchUpInside += delegate(UIButton sender)
		{
			BigPackButtonPress();
		};
		this.bigPackButton.autoRefreshPositionOnScaling = false;
		this.bigPackButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1f);
		this.bigPackButton.hidden = true;
		this.cancelButton = UIButton.create("hb_cancel_store.png", "hb_cancel_store_down.png", (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH / 2f - 128f * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE), (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT / 2f + 175f * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE));
		this.cancelButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
		this.cancelButton.onTouchUpInside += delegate(UIButton sender)
		{
			CancelStoreButtonPress();
		};
		this.cancelButton.autoRefreshPositionOnScaling = false;
		this.cancelButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1f);
		this.cancelButton.hidden = true;
		// The connection label and spinner are shown only while a purchase request is pending.
		this.connectionLabel = GameObject.Find("connectionLabel");
		this.connectionLabel.GetComponent<exSpriteFont>().text = MonoSingleton<LocalizationManager>.instance.getString("ConnectToStore");
		this.loadingIndicator = GameObject.Find("Loading Indicator");
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.connectionLabel, false);
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.loadingIndicator, false);
		this.heartsIndicator = GameObject.Find("-==HEARTS_COUNTER==-");
		// Hearts are hidden in kids mode, since failure there skips the save-me flow.
		if (MonoSingleton<MyData>.instance.sCurrentGameMode == MyData.GameMode.kKids)
		{
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.heartsIndicator, false);
		}
		this.hitIndicator = GameObject.Find("HitIndicator");
		// The hit overlay starts as fully transparent white.
		this.hitIndicator.GetComponent<exSpriteBorder>().color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, 0);
		// UpdateHeartCounter also plays its hit effects here if the scene starts with fewer than 3
		// hearts.
		this.UpdateHeartCounter();
		MonoSingleton<MyData>.instance.sCurrentSceneName = "In Game Scene";
		// The recipe must be chosen before SetReciepeProductsIcon and UpdateBillAndTipCounters
		// read its goals further down.
		MonoSingleton<MyData>.instance.SetRandomRecipe();
		MonoSingleton<MyData>.instance.ChangeBackgroundMusicVolume(1f);
		this.mainBurgerPart = GameObject.Find("burger_main_part");
		this.skyCover = (GameObject.Find("SkyCover").GetComponent("exSpriteBorder") as exSpriteBorder);
		this.mainCameraTransform = GameObject.Find("Main_Camera").transform;
		// The altitude zero is taken from wherever the camera stands when Start runs.
		this.baseHigh = this.mainCameraTransform.position.y;
		this.OrderUpLabel = GameObject.Find("-==ORDER_UP_LABEL==-");
		this.OrderUpLabel.GetComponent<exSpriteFont>().text = "- " + MonoSingleton<LocalizationManager>.instance.getString("OrderUp") + " -";
		this.OrderFaildLabel = GameObject.Find("-==ORDER_FAILED_LABEL==-");
		this.OrderFaildLabel.GetComponent<exSpriteFont>().text = MonoSingleton<LocalizationManager>.instance.getString("OrderFailed");
		this.NewOrderLabel = GameObject.Find("-==ORDER_NEW_LABEL==-");
		this.NewOrderLabel.GetComponent<exSpriteFont>().text = "- " + MonoSingleton<LocalizationManager>.instance.getString("Order") + " " + MonoSingleton<MyData>.instance.sCurrentLevel + " -";
		this.OrderTipLabel = GameObject.Find("-==ORDER_TIP_COUNTER==-");
		this.OrderTotalLabel = GameObject.Find("-==ORDER_TOTAL_COUNTER==-");
		this.OrderHolder = GameObject.Find("-==ORDER_HOLDER==-");
		this.OrderCharacter = GameObject.Find("-==ORDER_CHARACTER==-");
		this.tapToContinueLabel = GameObject.Find("-==TAP_TO_CONTINUE==-");
		((exSpriteFont)this.tapToContinueLabel.GetComponent("exSpriteFont")).text = MonoSingleton<LocalizationManager>.instance.getString("TapToContinue");
		this.BurgerOrderIcon = GameObject.Find("ORDER_MENU_BURGER_ICON");
		this.CheeseOrderIcon = GameObject.Find("ORDER_MENU_CHEESE_ICON");
		this.TomatoOrderIcon = GameObject.Find("ORDER_MENU_TOMATO_ICON");
		this.CucumberOrderIcon = GameObject.Find("ORDER_MENU_CUCUMBER_ICON");
		this.GreenSaladOrderIcon = GameObject.Find("ORDER_MENU_GREENSALAD_ICON");
		this.OnionOrderIcon = GameObject.Find("ORDER_MENU_ONION_ICON");
		this.OrderBorder = (GameObject.Find("-==ORDER_HOLDER==-").GetComponent("exSpriteBorder") as exSpriteBorder);
		this.HighScoreMark = GameObject.Find("-==HIGH_SCORE_MARK==-");
		// The order panel stays hidden until MadeNewOrder opens it.
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.OrderHolder, false);
		this.billLabel = (GameObject.Find("BillCounter").GetComponent("exSpriteFont") as exSpriteFont);
		this.tipLabel = (GameObject.Find("TipCounter").GetComponent("exSpriteFont") as exSpriteFont);
		this.moneyLabel = (GameObject.Find("MoneyCounter").GetComponent("exSpriteFont") as exSpriteFont);
		this.orderHUDLabel = (GameObject.Find("OrderCounter").GetComponent("exSpriteFont") as exSpriteFont);
		this.altimeterLabel = (GameObject.Find("-==ALTIMETER_LABEL==-").GetComponent("exSpriteFont") as exSpriteFont);
		this.altimeterLabel.text = "0 m";
		this.moneyLabel.text = "$ " + MonoSingleton<MyData>.instance.sAllMoneyProgress.ToString("F2");
		this.orderHUDLabel.text = MonoSingleton<LocalizationManager>.instance.getString("Order") + " " + MonoSingleton<MyData>.instance.sCurrentLevel.ToString("F0");
		this.SetReciepeProductsIcon();
		this.UpdateBillAndTipCounters();
		this.pigMoneyBox = GameObject.Find("PigMoneyBox");
		this.singleCoin = GameObject.Find("SingleCoin");
		// The piggy bank and coin stay invisible until AnimatePigBox, which runs during a
		// successful order.
		this.pigMoneyBox.renderer.enabled = false;
		this.singleCoin.renderer.enabled = false;
		this.startWithThisMoney = MonoSingleton<MyData>.instance.sAllMoneyProgress;
		// num is the bottom edge of BlackSpaceBorder: its centre y minus half its bounding height.
		// Clouds spawn vertically between 0.85 screen widths above this object and that edge.
		float num = GameObject.Find("BlackSpaceBorder").GetComponent<exSpriteBorder>().transform.position.y - GameObject.Find("BlackSpaceBorder").GetComponent<exSpriteBorder>().boundingRect.height * 0.5f;
		// The loop creates 19 clouds (i runs 1 to 19). Each lands within ±65% of the screen width
		// horizontally, at a depth i units below the sky cover, so no two clouds share a z.
		for (int i = 1; i < 20; i++)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ghost_cloud_prefab")) as GameObject;
			gameObject.transform.position = new Vector3(base.gameObject.transform.position.x + UnityEngine.Random.Range(-MonoSingleton<MyData>.instance.SCREEN_WIDTH * 0.65f, MonoSingleton<MyData>.instance.SCREEN_WIDTH * 0.65f), base.gameObject.transform.position.y + UnityEngine.Random.Range(MonoSingleton<MyData>.instance.SCREEN_WIDTH * 0.85f, num), this.skyCover.transform.position.z - (float)i);
		}
		// Unlike the other buttons, pause fires on touch down.
		UIButton uIButton = UIButton.create("hb_pause.png", "hb_pause_down.png", (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH - 64f * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE), (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT - 64f * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE));
		uIButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
		uIButton.onTouchDown += delegate(UIButton sender)
		{
			PauseButtonPress();
		};
		uIButton.autoRefreshPositionOnScaling = false;
		uIButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1f);
		// A zero-time scale to 0 hides the tap prompt. DisableOrderAnimateFlag or AddTipToTotal
		// scale it back up.
		iTween.ScaleTo(this.tapToContinueLabel, iTween.Hash(new object[]
		{
			"x",
			0f,
			"y",
			0f,
			"time",
			0f
		}));
		this.GoalHolder = GameObject.Find("-==GOALS_HOLDER==-");
		this.GoalsLabel = GameObject.Find("-==GOALS_LABEL==-");
		((exSpriteFont)this.GoalsLabel.GetComponent("exSpriteFont")).text = "- " + MonoSingleton<LocalizationManager>.instance.getString("Goals") + " -";
		this.GoalBaner_1 = GameObject.Find("-==GOAL_BANER_1==-");
		this.GoalBaner_2 = GameObject.Find("-==GOAL_BANER_2==-");
		this.GoalBaner_3 = GameObject.Find("-==GOAL_BANER_3==-");
		this.TipMultyplierLabel = GameObject.Find("-==TIP_MULTYPLIER_COUNTER==-");
		this.TipMultyplierLabel.GetComponent<exSpriteFont>().text = "X" + MonoSingleton<MyData>.instance.SINGLE_TIP;
		this.GoalProgressBar = GameObject.Find("-==GOAL_PROGRESS_BAR==-");
		this.GoalTapToContinueLabel = GameObject.Find("-==TAP_TO_CONTINUE_GOALS==-");
		((exSpriteFont)this.GoalTapToContinueLabel.GetComponent("exSpriteFont")).text = MonoSingleton<LocalizationManager>.instance.getString("TapToContinue");
		// The goals panel is used only if at least one banner's goal string differs from the "No
		// more goals" text. With no goals left on level 1, the first order opens directly after
		// 0.5 s.
		if (MonoSingleton<MyData>.instance.GetCurrentGoalString(MonoSingleton<MyData>.instance.gGoalBaner_1_CurrentGN) != "No more goals" || MonoSingleton<MyData>.instance.GetCurrentGoalString(MonoSingleton<MyData>.instance.gGoalBaner_2_CurrentGN) != "No more goals" || MonoSingleton<MyData>.instance.GetCurrentGoalString(MonoSingleton<MyData>.instance.gGoalBaner_3_CurrentGN) != "No more goals")
		{
			this.thereIsMoreGoals = true;
		}
		else
		{
			this.thereIsMoreGoals = false;
			this.isGoalsMenuShow = false;
			if (MonoSingleton<MyData>.instance.sCurrentLevel == 1)
			{
				base.Invoke("MadeNewOrder", 0.5f);
			}
		}
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.GoalHolder, this.thereIsMoreGoals);
		// Past level 1, the goals panel is always hidden and the next order opens after 0.5 s.
		if (MonoSingleton<MyData>.instance.sCurrentLevel > 1)
		{
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.GoalHolder, false);
			this.isGoalsMenuShow = false;
			base.Invoke("MadeNewOrder", 0.5f);
		}
		// This assignment overrides whatever the branches above set. The tap handler only acts on
		// isGoalsMenuShow when sCurrentLevel is below 2.
		this.isGoalsMenuShow = this.thereIsMoreGoals;
		// Goal flags are reset before the progress bar and banners read the current goal data.
		MonoSingleton<MyData>.instance.ResetGoalVarsAndFlags();
		this.IncreaseGoalProgressBar();
		this.GetCurrentGoals();
		// OnDisable removes this handler. Removal works with a new delegate instance because
		// delegates compare equal by target and method.
		EtceteraAndroidManager.alertButtonClickedEvent += new Action<string>(alertButtonClicked);
	}
	
	private void OnDisable()
	{
		EtceteraAndroidManager.alertButtonClickedEvent -= new Action<string>(alertButtonClicked);
	}
	
	/// <summary>
	/// The native alert reports the title of the pressed button. It is matched against the same
	/// localized Exit and Resume strings that PauseButtonPress passes to showAlert.
	/// </summary>
	private void alertButtonClicked(string text)
	{
		if (text == MonoSingleton<LocalizationManager>.instance.getString("Exit"))
		{
			this.QuitButtonPress();
		}
		if (text == MonoSingleton<LocalizationManager>.instance.getString("Resume"))
		{
			this.ResumeButtonPress();
		}
	}
	
	/// <summary>
	/// Each banner is loaded with the goal number MyData holds for it.
	/// </summary>
	private void GetCurrentGoals()
	{
		this.GoalBaner_1.GetComponent<GoalBanerScript>().SetNewGoal(MonoSingleton<MyData>.instance.gGoalBaner_1_CurrentGN);
		this.GoalBaner_2.GetComponent<GoalBanerScript>().SetNewGoal(MonoSingleton<MyData>.instance.gGoalBaner_2_CurrentGN);
		this.GoalBaner_3.GetComponent<GoalBanerScript>().SetNewGoal(MonoSingleton<MyData>.instance.gGoalBaner_3_CurrentGN);
	}
	
	/// <summary>
	/// The order panel is replaced. With goals left, the goals panel appears and each banner
	/// evaluates its goal. The prompt is shrunk to zero and isOrderAnimate set, so the game-over
	/// tap branch cannot run again; the scene reload then waits for gIsGoalMenuAnimateOver. With no
	/// goals left, the scene reloads at once.
	/// </summary>
	private void CheckGoals()
	{
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.OrderHolder, false);
		if (this.thereIsMoreGoals)
		{
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.GoalHolder, true);
			this.GoalBaner_1.GetComponent<GoalBanerScript>().CheckCurrentGoal();
			this.GoalBaner_2.GetComponent<GoalBanerScript>().CheckCurrentGoal();
			this.GoalBaner_3.GetComponent<GoalBanerScript>().CheckCurrentGoal();
			this.GoalTapToContinueLabel.transform.localScale = new Vector3(0f, 0f, 1f);
			this.isOrderAnimate = true;
		}
		else
		{
			MonoSingleton<MyData>.instance.replaceScene("InGameScene");
		}
	}
	
	/// <summary>
	/// Shows the goals tap prompt and sets gIsGoalMenuAnimateOver. That flag is what lets a tap or
	/// Escape reload the scene for the next order.
	/// </summary>
	public void AnimateGoalMenu()
	{
		iTween.ScaleTo(this.GoalTapToContinueLabel, iTween.Hash(new object[]
		{
			"x",
			1f,
			"y",
			1f,
			"time",
			0.25f
		}));
		MonoSingleton<MyData>.instance.gIsGoalMenuAnimateOver = true;
	}
	
	/// <summary>
	/// The progress bar frame index is gCurrentTipMultiplierProgress. The label shows SINGLE_TIP
	/// prefixed with X.
	/// </summary>
	public void IncreaseGoalProgressBar()
	{
		this.GoalProgressBar.GetComponent<exSpriteAnimation>().SetFrame("GoalProgresBarAnimation", MonoSingleton<MyData>.instance.gCurrentTipMultiplierProgress);
		this.TipMultyplierLabel.GetComponent<exSpriteFont>().text = "X" + MonoSingleton<MyData>.instance.SINGLE_TIP;
	}
	
	public void PunchTipMultiplierLabel()
	{
		iTween.PunchScale(this.TipMultyplierLabel, iTween.Hash(new object[]
		{
			"x",
			1.15f,
			"y",
			1.15f,
			"time",
			0.5f
		}));
	}
	
	/// <summary>
	/// Pause is ignored while the save-me dialog is up. Otherwise time freezes at scale 0 and a
	/// native alert opens with Exit and Resume buttons. The answer comes back through
	/// alertButtonClicked.
	/// </summary>
	private void PauseButtonPress()
	{
		if (this.isSaveMenuShow)
		{
			return;
		}
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		Time.timeScale = 0f;
		EtceteraAndroid.showAlert(MonoSingleton<LocalizationManager>.instance.getString("ExitAlertTitle"), MonoSingleton<LocalizationManager>.instance.getString("ExitAlertBody"), MonoSingleton<LocalizationManager>.instance.getString("Exit"), MonoSingleton<LocalizationManager>.instance.getString("Resume"));
		MonoSingleton<MyData>.instance.sIsPauseMenuShow = true;
	}
	
	/// <summary>
	/// Time scale is restored before the Invoke, so the 0.2 s delay can elapse. The pause flag is
	/// cleared now and again when ResetPauseMenuShowFlag runs.
	/// </summary>
	private void ResumeButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		Time.timeScale = 1f;
		MonoSingleton<MyData>.instance.sIsPauseMenuShow = false;
		base.Invoke("ResetPauseMenuShowFlag", 0.2f);
	}
	
	private void ResetPauseMenuShowFlag()
	{
		MonoSingleton<MyData>.instance.sIsPauseMenuShow = false;
	}
	
	/// <summary>
	/// Time scale must return to 1, or the next scene would start frozen. The high score is raised
	/// only to the money held at scene start, not to money earned in this round.
	/// </summary>
	private void QuitButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		Time.timeScale = 1f;
		MonoSingleton<MyData>.instance.ResetFlags();
		if (this.startWithThisMoney > MonoSingleton<MyData>.instance.sHighScore)
		{
			MonoSingleton<MyData>.instance.sHighScore = this.startWithThisMoney;
			PlayerPrefs.SetFloat("HighScore", MonoSingleton<MyData>.instance.sHighScore);
		}
		MonoSingleton<MyData>.instance.replaceScene("MainScene");
	}
	
	/// <summary>
	/// selected true mutes and pauses the background sound, false resumes it. The choice persists
	/// as the string "true" or "false" under MuteFlag.
	/// </summary>
	private void MuteButtonPress(UIToggleButton sender, bool selected)
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		if (selected)
		{
			MonoSingleton<MyData>.instance.sIsSoundMute = true;
			MonoSingleton<MyData>.instance.PauseBackgoundSound();
			PlayerPrefs.SetString("MuteFlag", "true");
		}
		else
		{
			MonoSingleton<MyData>.instance.sIsSoundMute = false;
			MonoSingleton<MyData>.instance.ResumeBackgroundSound();
			PlayerPrefs.SetString("MuteFlag", "false");
		}
	}
	
	/// <summary>
	/// Opens the order panel with the result labels hidden. isOrderAnimate stays set for 0.5 s, so
	/// the tap that opened the panel cannot also accept the order.
	/// </summary>
	private void MadeNewOrder()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("newOrderSFX");
		this.isOrderMenuShow = true;
		MonoSingleton<MyData>.instance.sIsNewOrderAccept = false;
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.OrderHolder, true);
		this.OrderUpLabel.renderer.enabled = false;
		this.OrderFaildLabel.renderer.enabled = false;
		this.OrderTipLabel.renderer.enabled = false;
		this.OrderTotalLabel.renderer.enabled = false;
		this.HighScoreMark.renderer.enabled = false;
		this.isOrderAnimate = true;
		base.Invoke("DisableOrderAnimateFlag", 0.5f);
	}
	
	/// <summary>
	/// Accepts the order. It records the start time, sets sIsNewOrderAccept so later taps skip
	/// acceptance, and closes the panel.
	/// </summary>
	private void StartMadeBurger()
	{
		this.gameStartAt = Time.time;
		MonoSingleton<MyData>.instance.ChangeBackgroundMusicVolume(1f);
		MonoSingleton<MyData>.instance.sIsNewOrderAccept = true;
		this.isOrderMenuShow = false;
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.OrderHolder, false);
		this.mainBurgerPart.GetComponent<BurgerMainPart>().OrderMadeUpCameraOutOffCrowd();
		// Zero-time scale tweens collapse every ingredient icon plus the tip and tap labels.
		// GetTopOfBurger and DisableOrderAnimateFlag later grow them back.
		iTween.ScaleTo(this.BurgerOrderIcon, iTween.Hash(new object[]
		{
			"x",
			0f,
			"y",
			0f,
			"time",
			0f
		}));
		iTween.ScaleTo(this.CheeseOrderIcon, iTween.Hash(new object[]
		{
			"x",
			0f,
			"y",
			0f,
			"time",
			0f
		}));
		iTween.ScaleTo(this.TomatoOrderIcon, iTween.Hash(new object[]
		{
			"x",
			0f,
			"y",
			0f,
			"time",
			0f
		}));
		iTween.ScaleTo(this.CucumberOrderIcon, iTween.Hash(new object[]
		{
			"x",
			0f,
			"y",
			0f,
			"time",
			0f
		}));
		iTween.ScaleTo(this.GreenSaladOrderIcon, iTween.Hash(new object[]
		{
			"x",
			0f,
			"y",
			0f,
			"time",
			0f
		}));
		iTween.ScaleTo(this.OnionOrderIcon, iTween.Hash(new object[]
		{
			"x",
			0f,
			"y",
			0f,
			"time",
			0f
		}));
		iTween.ScaleTo(this.OrderTipLabel, iTween.Hash(new object[]
		{
			"x",
			0f,
			"y",
			0f,
			"time",
			0f
		}));
		iTween.ScaleTo(this.tapToContinueLabel, iTween.Hash(new object[]
		{
			"x",
			0f,
			"y",
			0f,
			"time",
			0f
		}));
	}
	
	private void Update()
	{
		// Real metres are (rise / 10) - 32. For example, a 500-unit rise gives 50 - 32 = 18.0 m.
		// The label only updates above zero, so it keeps "0 m" until the rise passes 320 units.
		this.metres = this.mainCameraTransform.position.y - this.baseHigh;
		MonoSingleton<MyData>.instance.sRealMetres = this.metres / 10f - 32f;
		if (MonoSingleton<MyData>.instance.sRealMetres > 0f)
		{
			this.altimeterLabel.text = MonoSingleton<MyData>.instance.sRealMetres.ToString("F1") + " m";
		}
		// The shared value is then stored floored: 18.7 becomes 18, and -0.5 becomes -1.
		MonoSingleton<MyData>.instance.sRealMetres = Mathf.Floor(this.metres / 10f - 32f);
		// Alpha grows with height: a 1200-unit rise gives 100. At 3060 units and above the value
		// reaches 255 and the colour is left unchanged, so the byte cast stays in range.
		this.darkness = (int)(this.metres / 12f);
		if (this.darkness < 255)
		{
			this.skyCover.color = new Color32(0, 180, byte.MaxValue, (byte)this.darkness);
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape on level 1 before the order is accepted, with either panel open, leaves to
			// the main menu. In normal mode it also resets the saved level to 1 and the saved
			// money to 0.
			if (MonoSingleton<MyData>.instance.sCurrentLevel == 1 && !MonoSingleton<MyData>.instance.sIsNewOrderAccept && (this.isGoalsMenuShow || this.isOrderMenuShow))
			{
				Time.timeScale = 1f;
				MonoSingleton<MyData>.instance.ResetFlags();
				if (MonoSingleton<MyData>.instance.sCurrentGameMode == MyData.GameMode.kNormal)
				{
					MonoSingleton<MyData>.instance.sCurrentLevel = 1;
					MonoSingleton<MyData>.instance.sNormalModeLevel = 1;
					PlayerPrefs.SetInt("sNormalModeLevel", MonoSingleton<MyData>.instance.sNormalModeLevel);
					MonoSingleton<MyData>.instance.sAllMoneyProgress = 0f;
					MonoSingleton<MyData>.instance.sAllMoneyProgressNormalMode = MonoSingleton<MyData>.instance.sAllMoneyProgress;
					PlayerPrefs.SetFloat("sAllMoneyProgressNormalMode", MonoSingleton<MyData>.instance.sAllMoneyProgressNormalMode);
				}
				MonoSingleton<MyData>.instance.replaceScene("MainScene");
				return;
			}
			else
			{
				// Escape toggles pause only while no order menu is open. Time.timeScale of zero is
				// treated as the paused state. Once the order is over it does not pause, because
				// the branches below then leave the scene.
				if (!this.isOrderMenuShow)
				{
					if (Time.timeScale > 0f)
					{
						if (!MonoSingleton<MyData>.instance.sIsGameOver)
						{
							this.PauseButtonPress();
						}
					}
					else
					{
						this.ResumeButtonPress();
					}
				}
				// With the order panel open and not animating, Escape accepts the order just as a
				// tap does.
				if (!MonoSingleton<MyData>.instance.sIsNewOrderAccept && this.isOrderMenuShow && !this.isOrderAnimate)
				{
					this.StartMadeBurger();
					return;
				}
				else
				{
					// A game over without a finished recipe is a loss. Normal-mode progress is
					// reset and the main menu loads.
					if (MonoSingleton<MyData>.instance.sIsGameOver && !MonoSingleton<MyData>.instance.sIsRecipeDone)
					{
						if (MonoSingleton<MyData>.instance.sCurrentGameMode == MyData.GameMode.kNormal)
						{
							MonoSingleton<MyData>.instance.sCurrentLevel = 1;
							MonoSingleton<MyData>.instance.sNormalModeLevel = 1;
							PlayerPrefs.SetInt("sNormalModeLevel", MonoSingleton<MyData>.instance.sNormalModeLevel);
							MonoSingleton<MyData>.instance.sAllMoneyProgress = 0f;
							MonoSingleton<MyData>.instance.sAllMoneyProgressNormalMode = MonoSingleton<MyData>.instance.sAllMoneyProgress;
							PlayerPrefs.SetFloat("sAllMoneyProgressNormalMode", MonoSingleton<MyData>.instance.sAllMoneyProgressNormalMode);
						}
						MonoSingleton<MyData>.instance.ResetFlags();
						MonoSingleton<MyData>.instance.replaceScene("MainScene");
						return;
					}
					else
					{
						// Once the goals panel has finished animating after a success, Escape
						// reloads this scene for the next order.
						if (MonoSingleton<MyData>.instance.gIsGoalMenuAnimateOver && MonoSingleton<MyData>.instance.sIsRecipeDone && this.thereIsMoreGoals)
						{
							MonoSingleton<MyData>.instance.ResetFlags();
							MonoSingleton<MyData>.instance.replaceScene("InGameScene");
							return;
						}
						else
						{
							// After a success and once the order-up sequence is over, Escape moves
							// on to the goals panel. Flags are reset first only when no goals
							// remain, because CheckGoals then reloads the scene.
							if (MonoSingleton<MyData>.instance.sIsGameOver && !this.isOrderAnimate && MonoSingleton<MyData>.instance.sIsRecipeDone && !MonoSingleton<MyData>.instance.gIsGoalMenuAnimateOver)
							{
								if (!this.thereIsMoreGoals)
								{
									MonoSingleton<MyData>.instance.ResetFlags();
								}
								this.CheckGoals();
								return;
							}
						}
					}
				}
			}
		}
		// Mouse button 0 also reports touches. Taps with x beyond width - 156*scale and y below
		// 72*scale (Input.mousePosition measures from the bottom-left) are ignored. The ifs below
		// are independent, so one tap can satisfy several of them.
		if (Input.GetMouseButtonDown(0) && (Input.mousePosition.x <= MonoSingleton<MyData>.instance.SCREEN_WIDTH - 156f * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE || Input.mousePosition.y >= 72f * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE))
		{
			// After a success and the goals animation, a tap reloads the scene for the next order.
			if (MonoSingleton<MyData>.instance.gIsGoalMenuAnimateOver && MonoSingleton<MyData>.instance.sIsRecipeDone && this.thereIsMoreGoals)
			{
				MonoSingleton<MyData>.instance.replaceScene("InGameScene");
				MonoSingleton<MyData>.instance.ResetFlags();
			}
			// On level 1, the first tap dismisses the goals panel and opens the order 0.5 s later.
			if (MonoSingleton<MyData>.instance.sCurrentLevel < 2 && this.isGoalsMenuShow)
			{
				this.isGoalsMenuShow = false;
				MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.GoalHolder, false);
				base.Invoke("MadeNewOrder", 0.5f);
			}
			if (!MonoSingleton<MyData>.instance.sIsNewOrderAccept && this.isOrderMenuShow && !this.isOrderAnimate)
			{
				this.StartMadeBurger();
			}
			// Game over, once any panel animation has finished: a completed recipe moves on to the
			// goals panel. A loss saves the high score, resets normal-mode progress, stores the
			// resume keys and returns to the main menu.
			if (MonoSingleton<MyData>.instance.sIsGameOver && !this.isOrderAnimate)
			{
				if (MonoSingleton<MyData>.instance.sIsRecipeDone && !MonoSingleton<MyData>.instance.gIsGoalMenuAnimateOver)
				{
					if (!this.thereIsMoreGoals)
					{
						MonoSingleton<MyData>.instance.ResetFlags();
					}
					this.CheckGoals();
				}
				else
				{
					if (this.startWithThisMoney > MonoSingleton<MyData>.instance.sHighScore)
					{
						MonoSingleton<MyData>.instance.sHighScore = this.startWithThisMoney;
						PlayerPrefs.SetFloat("HighScore", MonoSingleton<MyData>.instance.sHighScore);
					}
					if (MonoSingleton<MyData>.instance.sCurrentGameMode == MyData.GameMode.kNormal)
					{
						MonoSingleton<MyData>.instance.sCurrentLevel = 1;
						MonoSingleton<MyData>.instance.sNormalModeLevel = 1;
						PlayerPrefs.SetInt("sNormalModeLevel", MonoSingleton<MyData>.instance.sNormalModeLevel);
						MonoSingleton<MyData>.instance.sAllMoneyProgress = 0f;
						MonoSingleton<MyData>.instance.sAllMoneyProgressNormalMode = MonoSingleton<MyData>.instance.sAllMoneyProgress;
						PlayerPrefs.SetFloat("sAllMoneyProgressNormalMode", MonoSingleton<MyData>.instance.sAllMoneyProgressNormalMode);
					}
					// These keys record the level and money to resume from, with
					// ThereIsSaveProgress marked as YES.
					PlayerPrefs.SetInt("CurrentOrderProgress", MonoSingleton<MyData>.instance.sCurrentLevel);
					PlayerPrefs.SetFloat("CurrentMoneyProgress", MonoSingleton<MyData>.instance.sAllMoneyProgress);
					PlayerPrefs.SetString("ThereIsSaveProgress", "YES");
					MonoSingleton<MyData>.instance.ResetFlags();
					MonoSingleton<MyData>.instance.replaceScene("MainScene");
				}
			}
		}
	}
	
	/// <summary>
	/// The bill shows two decimals and the tip a whole percent; 15.6 is shown as Tip%16.
	/// </summary>
	public void UpdateBillAndTipCounters()
	{
		this.billLabel.text = "$ " + MonoSingleton<MyData>.instance.sCurrentBill.ToString("F2");
		this.tipLabel.text = "Tip%" + MonoSingleton<MyData>.instance.sCurrentTip.ToString("F0");
	}
	
	/// <summary>
	/// The hearts frame index is the heart count itself. Below 3 hearts, the hit overlay fades, the
	/// hearts punch in scale and the camera shakes 25 units vertically for 0.5 s.
	/// </summary>
	public void UpdateHeartCounter()
	{
		this.heartsIndicator.GetComponent<exSpriteAnimation>().SetFrame("hearts_frames", MonoSingleton<MyData>.instance.sCurrentHearts);
		if (MonoSingleton<MyData>.instance.sCurrentHearts < 3)
		{
			this.hitIndicator.GetComponent<HitIndicatorScript>().FadeOut();
			iTween.PunchScale(this.heartsIndicator, iTween.Hash(new object[]
			{
				"x",
				0.2f,
				"y",
				0.2f,
				"time",
				0.5,
				"easeType",
				"liniar"
			}));
			iTween.PunchPosition(GameObject.Find("Main_Camera"), iTween.Hash(new object[]
			{
				"x",
				0f,
				"y",
				25f,
				"time",
				0.5,
				"easeType",
				"liniar"
			}));
		}
	}
	
	/// <summary>
	/// num is the next free icon slot, starting at 1. It advances only for ingredients with a
	/// positive goal, so shown icons fill consecutive slots in the fixed order burger, cheese,
	/// tomato, cucumber, salad, onion. With only cheese 2 and onion 1, cheese takes slot 1 and
	/// onion slot 2, and PartsIconsCount ends at 3. An empty recipe leaves it at 1.
	/// </summary>
	public void SetReciepeProductsIcon()
	{
		int num = 1;
		if (MonoSingleton<MyData>.instance.sCurrentBurgersGoal > 0)
		{
			// Each icon is given its goal count, its slot and the unit price read from
			// BalanceManager.
			this.BurgerOrderIcon.GetComponent<OrderIconScript>().UpdateLabelText(MonoSingleton<MyData>.instance.sCurrentBurgersGoal, num, MonoSingleton<BalanceManager>.instance.getValue("ItemPrice:BURGER"));
			num++;
		}
		if (MonoSingleton<MyData>.instance.sCurrentCheesesGoal > 0)
		{
			this.CheeseOrderIcon.GetComponent<OrderIconScript>().UpdateLabelText(MonoSingleton<MyData>.instance.sCurrentCheesesGoal, num, MonoSingleton<BalanceManager>.instance.getValue("ItemPrice:CHEESE"));
			num++;
		}
		if (MonoSingleton<MyData>.instance.sCurrentTomatoGoal > 0)
		{
			this.TomatoOrderIcon.GetComponent<OrderIconScript>().UpdateLabelText(MonoSingleton<MyData>.instance.sCurrentTomatoGoal, num, MonoSingleton<BalanceManager>.instance.getValue("ItemPrice:TOMATO"));
			num++;
		}
		if (MonoSingleton<MyData>.instance.sCurrentCucumberGoal > 0)
		{
			this.CucumberOrderIcon.GetComponent<OrderIconScript>().UpdateLabelText(MonoSingleton<MyData>.instance.sCurrentCucumberGoal, num, MonoSingleton<BalanceManager>.instance.getValue("ItemPrice:CUCUMBER"));
			num++;
		}
		if (MonoSingleton<MyData>.instance.sCurrentGreenSaladGoal > 0)
		{
			this.GreenSaladOrderIcon.GetComponent<OrderIconScript>().UpdateLabelText(MonoSingleton<MyData>.instance.sCurrentGreenSaladGoal, num, MonoSingleton<BalanceManager>.instance.getValue("ItemPrice:GREEN_SALAD"));
			num++;
		}
		if (MonoSingleton<MyData>.instance.sCurrentOnionGoal > 0)
		{
			this.OnionOrderIcon.GetComponent<OrderIconScript>().UpdateLabelText(MonoSingleton<MyData>.instance.sCurrentOnionGoal, num, MonoSingleton<BalanceManager>.instance.getValue("ItemPrice:ONION"));
			num++;
		}
		this.PartsIconsCount = num;
	}
	
	/// <summary>
	/// Reveals the piggy bank and coin. The coin's start point is placed 280 units above the bank
	/// and 5 units further in z; CoinScript moves it from there.
	/// </summary>
	private void AnimatePigBox()
	{
		this.pigMoneyBox.renderer.enabled = true;
		this.singleCoin.renderer.enabled = true;
		this.singleCoin.GetComponent<CoinScript>().startPosition = new Vector3(this.singleCoin.transform.position.x, this.pigMoneyBox.transform.position.y + 280f, this.pigMoneyBox.transform.position.z + 5f);
	}
	
	/// <summary>
	/// isOrderAnimate is set first so that taps cannot skip either result sequence while it plays.
	/// </summary>
	public void GetTopOfBurger(bool isJobsDone)
	{
		this.isOrderAnimate = true;
		if (isJobsDone)
		{
			this.shareButton.hidden = false;
			MonoSingleton<MyData>.instance.PlaySoundEffect("orderUpSFX");
			base.Invoke("AnimatePigBox", 0.45f);
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.OrderHolder, true);
			// The level advances before it is saved, so the saved level is the next order's.
			MonoSingleton<MyData>.instance.sCurrentLevel++;
			if (MonoSingleton<MyData>.instance.sCurrentGameMode == MyData.GameMode.kNormal)
			{
				MonoSingleton<MyData>.instance.sNormalModeLevel = MonoSingleton<MyData>.instance.sCurrentLevel;
				PlayerPrefs.SetInt("sNormalModeLevel", MonoSingleton<MyData>.instance.sNormalModeLevel);
			}
			if (MonoSingleton<MyData>.instance.sCurrentGameMode == MyData.GameMode.kKids)
			{
				MonoSingleton<MyData>.instance.sKidsModeLevel = MonoSingleton<MyData>.instance.sCurrentLevel;
				PlayerPrefs.SetInt("sKidsModeLevel", MonoSingleton<MyData>.instance.sKidsModeLevel);
			}
			MonoSingleton<MyData>.instance.sCareerOrders++;
			PlayerPrefs.SetInt("sCareerOrders", MonoSingleton<MyData>.instance.sCareerOrders);
			// Analytics fire only at exactly 10, 20, 30 and 40 career orders.
			switch (MonoSingleton<MyData>.instance.sCareerOrders)
			{
			case 10:
				FlurryAnalytics.logEvent("Total amount 10");
				break;
			case 20:
				FlurryAnalytics.logEvent("Total amount 20");
				break;
			case 30:
				FlurryAnalytics.logEvent("Total amount 30");
				break;
			case 40:
				FlurryAnalytics.logEvent("Total amount 40");
				break;
			}
			if (MonoSingleton<MyData>.instance.sCareerBestBurger < MonoSingleton<MyData>.instance.sCurrentBill)
			{
				MonoSingleton<MyData>.instance.sCareerBestBurger = MonoSingleton<MyData>.instance.sCurrentBill;
				PlayerPrefs.SetFloat("sCareerBestBurger", MonoSingleton<MyData>.instance.sCareerBestBurger);
			}
			MonoSingleton<MyData>.instance.sCareerWages += MonoSingleton<MyData>.instance.sCurrentBill;
			PlayerPrefs.SetFloat("sCareerWages", MonoSingleton<MyData>.instance.sCareerWages);
			// Work time adds truncated whole seconds: a 47.8 s round adds 47.
			float num = Time.time - this.gameStartAt;
			MonoSingleton<MyData>.instance.sCareerWorkTime += (int)num;
			PlayerPrefs.SetInt("sCareerWorkTime", MonoSingleton<MyData>.instance.sCareerWorkTime);
			this.OrderUpLabel.renderer.enabled = true;
			this.OrderFaildLabel.renderer.enabled = false;
			this.NewOrderLabel.renderer.enabled = false;
			this.OrderCharacter.GetComponent<OrderCharacterScript>().ChangeFrameOrderUp(1f);
			this.tapToContinueLabel.renderer.enabled = false;
			this.HighScoreMark.renderer.enabled = false;
			this.BurgerOrderIcon.GetComponent<OrderIconScript>().AnimateLevelComplete();
			this.CheeseOrderIcon.GetComponent<OrderIconScript>().AnimateLevelComplete();
			this.TomatoOrderIcon.GetComponent<OrderIconScript>().AnimateLevelComplete();
			this.CucumberOrderIcon.GetComponent<OrderIconScript>().AnimateLevelComplete();
			this.GreenSaladOrderIcon.GetComponent<OrderIconScript>().AnimateLevelComplete();
			this.OnionOrderIcon.GetComponent<OrderIconScript>().AnimateLevelComplete();
			// The tip label grows after the icon animations, at PartsIconsCount * 0.5 s, and the
			// tip is added half a second later. With PartsIconsCount 3, the label appears at 1.5 s
			// and AddTipToTotal runs at 2.0 s.
			iTween.ScaleTo(this.OrderTipLabel, iTween.Hash(new object[]
			{
				"x",
				1f,
				"y",
				1f,
				"delay",
				(float)this.PartsIconsCount * 0.5f,
				"time",
				0.35f
			}));
			base.Invoke("AddTipToTotal", (float)(this.PartsIconsCount + 1) * 0.5f);
			// The tip is sCurrentTip percent of the bill: 15 on a bill of 8.00 gives TIP $1.20.
			this.OrderTipLabel.GetComponent<exSpriteFont>().text = "TIP $" + (MonoSingleton<MyData>.instance.sCurrentTip * MonoSingleton<MyData>.instance.sCurrentBill / 100f).ToString("F2");
		}
		else
		{
			// In normal mode a failure offers a save. The overlay turns to transparent black and
			// fades in, music drops to 0.25, and the dialog opens after 0.25 s. In kids mode the
			// failed panel opens directly.
			if (MonoSingleton<MyData>.instance.sCurrentGameMode == MyData.GameMode.kNormal)
			{
				base.Invoke("SaveMeFunction", 0.25f);
				this.hitIndicator.GetComponent<exSpriteBorder>().color = new Color32(0, 0, 0, 0);
				this.hitIndicator.GetComponent<HitIndicatorScript>().FadeIn();
				MonoSingleton<MyData>.instance.sIsSaveMeDialogShow = true;
				MonoSingleton<MyData>.instance.PlaySoundEffect("saveMePopUpSFX");
				MonoSingleton<MyData>.instance.ChangeBackgroundMusicVolume(0.25f);
			}
			else
			{
				if (MonoSingleton<MyData>.instance.sCurrentGameMode == MyData.GameMode.kKids)
				{
					this.OrderFailedFunction();
				}
			}
		}
	}
	
	private void SaveMeFunction()
	{
		// Music is silenced while the dialog is open. SaveMeYesButtonPress restores it if a save
		// is used.
		MonoSingleton<MyData>.instance.ChangeBackgroundMusicVolume(0f);
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.saveMeDialog, true);
		this.saveDialogYesButton.hidden = false;
		this.saveDialogNoButton.hidden = false;
		this.isSaveMenuShow = true;
	}
	
	/// <summary>
	/// With saves left, one is spent and persisted. The counter label refreshes, the game-over flag
	/// clears, hearts return to 3 and the burger's top is removed so the round continues. With none
	/// left, the store panel opens instead.
	/// </summary>
	private void SaveMeYesButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		if (MonoSingleton<MyData>.instance.sSavesCounter > 0)
		{
			MonoSingleton<MyData>.instance.ChangeBackgroundMusicVolume(1f);
			MonoSingleton<MyData>.instance.sIsSaveMeDialogShow = false;
			MonoSingleton<MyData>.instance.sSavesCounter--;
			PlayerPrefs.SetInt("sSavesCounter", MonoSingleton<MyData>.instance.sSavesCounter);
			((exSpriteFont)this.allSaveMeLabel.GetComponent("exSpriteFont")).text = "X " + MonoSingleton<MyData>.instance.sSavesCounter;
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.saveMeDialog, false);
			this.saveDialogYesButton.hidden = true;
			this.saveDialogNoButton.hidden = true;
			this.isSaveMenuShow = false;
			MonoSingleton<MyData>.instance.sIsGameOver = false;
			MonoSingleton<MyData>.instance.sCurrentHearts = 3;
			this.UpdateHeartCounter();
			this.hitIndicator.GetComponent<HitIndicatorScript>().FadeOut();
			this.mainBurgerPart.GetComponent<BurgerMainPart>().RemoveTopOfTheBurger();
			FlurryAnalytics.logEvent("Save me used");
		}
		else
		{
			this.PurchaseMoreSaveMe();
		}
	}
	
	/// <summary>
	/// Swaps the save-me dialog for the store panel. The overlay stays faded in behind it.
	/// </summary>
	private void PurchaseMoreSaveMe()
	{
		this.hitIndicator.GetComponent<HitIndicatorScript>().FadeIn();
		this.saveDialogYesButton.hidden = true;
		this.saveDialogNoButton.hidden = true;
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.saveMeDialog, false);
		this.smallPackButton.hidden = false;
		this.bigPackButton.hidden = false;
		this.cancelButton.hidden = false;
	}
	
	/// <summary>
	/// Public return point after a purchase attempt. The counter is re-read so newly bought saves
	/// show, and the store panel is swapped back for the save-me dialog.
	/// </summary>
	public void ReturnFromStore()
	{
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.connectionLabel, false);
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.loadingIndicator, false);
		this.hitIndicator.GetComponent<HitIndicatorScript>().FadeIn();
		((exSpriteFont)this.allSaveMeLabel.GetComponent("exSpriteFont")).text = "X " + MonoSingleton<MyData>.instance.sSavesCounter;
		this.saveDialogYesButton.hidden = false;
		this.saveDialogNoButton.hidden = false;
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.saveMeDialog, true);
		this.smallPackButton.hidden = true;
		this.bigPackButton.hidden = true;
		this.cancelButton.hidden = true;
	}
	
	/// <summary>
	/// Goes back to the save-me dialog without a purchase. The connection label is left as it is
	/// and the counter is not refreshed.
	/// </summary>
	private void CancelStoreButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		this.hitIndicator.GetComponent<HitIndicatorScript>().FadeIn();
		this.saveDialogYesButton.hidden = false;
		this.saveDialogNoButton.hidden = false;
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.saveMeDialog, true);
		this.smallPackButton.hidden = true;
		this.bigPackButton.hidden = true;
		this.cancelButton.hidden = true;
	}
	
	/// <summary>
	/// Declining closes the dialog and shows the failed panel after 0.25 s. Music stays at zero.
	/// </summary>
	private void SaveMeNoButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		MonoSingleton<MyData>.instance.sIsSaveMeDialogShow = false;
		this.hitIndicator.GetComponent<HitIndicatorScript>().FadeOut();
		MonoSingleton<MyData>.instance.ChangeBackgroundMusicVolume(0f);
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.saveMeDialog, false);
		this.saveDialogYesButton.hidden = true;
		this.saveDialogNoButton.hidden = true;
		this.isSaveMenuShow = false;
		base.Invoke("OrderFailedFunction", 0.25f);
	}
	
	/// <summary>
	/// The holder is hidden as a whole, then only the failed label, character, tap prompt and
	/// border renderers are re-enabled. They are laid out at x 0 relative to the holder's y: label
	/// 110 above, prompt 130 below, border 340 high. Taps act on the panel 0.5 s later, when
	/// isOrderAnimate clears.
	/// </summary>
	private void OrderFailedFunction()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("orderFailedSFX");
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.OrderHolder, false);
		this.OrderFaildLabel.renderer.enabled = true;
		this.OrderFaildLabel.transform.position = new Vector3(0f, this.OrderHolder.transform.position.y + 110f, this.OrderFaildLabel.transform.position.z);
		this.OrderCharacter.GetComponent<OrderCharacterScript>().ChangeFrameOrderFaild(0.5f);
		this.OrderCharacter.transform.position = new Vector3(0f, this.OrderHolder.transform.position.y, this.OrderCharacter.transform.position.z);
		this.OrderCharacter.renderer.enabled = true;
		this.tapToContinueLabel.renderer.enabled = true;
		this.tapToContinueLabel.transform.position = new Vector3(0f, this.OrderHolder.transform.position.y - 130f, this.tapToContinueLabel.transform.position.z);
		this.OrderBorder.renderer.enabled = true;
		this.OrderBorder.height = 340f;
		base.Invoke("DisableOrderAnimateFlag", 0.5f);
	}
	
	private void DisableOrderAnimateFlag()
	{
		// Clears the tap block and grows the tap prompt back to full size.
		this.isOrderAnimate = false;
		iTween.ScaleTo(this.tapToContinueLabel, iTween.Hash(new object[]
		{
			"x",
			1f,
			"y",
			1f,
			"time",
			0.15f
		}));
	}
	
	private void AddTipToTotal()
	{
		// Uses the same altitude formula as Update but without flooring. The career record only
		// rises.
		if (MonoSingleton<MyData>.instance.sCareerHighestBurger < (this.mainCameraTransform.position.y - this.baseHigh) / 10f - 32f)
		{
			MonoSingleton<MyData>.instance.sCareerHighestBurger = (this.mainCameraTransform.position.y - this.baseHigh) / 10f - 32f;
			PlayerPrefs.SetFloat("sCareerHighestBurger", MonoSingleton<MyData>.instance.sCareerHighestBurger);
		}
		// The tip goes into the order total. The tap prompt then appears and the session money
		// label is refreshed.
		this.UpdateOrderCounter(MonoSingleton<MyData>.instance.sCurrentTip * MonoSingleton<MyData>.instance.sCurrentBill / 100f);
		this.tapToContinueLabel.renderer.enabled = true;
		iTween.ScaleTo(this.tapToContinueLabel, iTween.Hash(new object[]
		{
			"x",
			1f,
			"y",
			1f,
			"time",
			0.25f
		}));
		this.AddTotalToAllMoney();
	}
	
	private void AddTotalToAllMoney()
	{
		// The money label turns red and the coin is destroyed. sAllMoneyProgress is not changed
		// here; it is only shown and compared.
		this.moneyLabel.topColor = Color.red;
		this.moneyLabel.botColor = Color.red;
		UnityEngine.Object.Destroy(this.singleCoin);
		this.moneyLabel.text = "$ " + MonoSingleton<MyData>.instance.sAllMoneyProgress.ToString("F2");
		this.isOrderAnimate = false;
		// If money beats the stored high score, the mark pops, a sound plays, and the new score is
		// saved right away.
		if (MonoSingleton<MyData>.instance.sAllMoneyProgress > MonoSingleton<MyData>.instance.sHighScore)
		{
			this.HighScoreMark.renderer.enabled = true;
			iTween.PunchScale(this.HighScoreMark, iTween.Hash(new object[]
			{
				"x",
				0.35f,
				"y",
				0.95f,
				"easeType",
				"liniar"
			}));
			MonoSingleton<MyData>.instance.PlaySoundEffect("highScoreSFX");
			MonoSingleton<MyData>.instance.sHighScore = MonoSingleton<MyData>.instance.sAllMoneyProgress;
			PlayerPrefs.SetFloat("HighScore", MonoSingleton<MyData>.instance.sHighScore);
		}
		// sCurrentLevel was already incremented in GetTopOfBurger, so the review prompt follows
		// the third completed order.
		if (MonoSingleton<MyData>.instance.sCurrentLevel == 4)
		{
			EtceteraAndroid.askForReviewNow(MonoSingleton<MyData>.instance.reviewDialogMeTitle, MonoSingleton<MyData>.instance.reviewDialogMessage, false);
			FlurryAnalytics.logEvent("Show Rate me dialog");
		}
		// The leaderboard takes a long, so money is truncated: 12.99 is submitted as 12.
		PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", (long)MonoSingleton<MyData>.instance.sAllMoneyProgress);
	}
	
	public void UpdateOrderCounter(float step)
	{
		// Each call adds step to the running order total and shows it with two decimals.
		this.currentReciepeTotalMoney += step;
		this.OrderTotalLabel.GetComponent<exSpriteFont>().text = "TOTAL $" + this.currentReciepeTotalMoney.ToString("F2");
	}
	
	private void ShareButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		FlurryAnalytics.logEvent("Share in game press");
		// The screenshot is saved under a relative name. The coroutine reads it from
		// persistentDataPath after waiting a second, since the capture is written later than this
		// call.
		Application.CaptureScreenshot("Screenshot_01");
		base.StartCoroutine(this.sendShare());
	}
	
	private IEnumerator sendShare()
	{
		yield return new WaitForSeconds(1f);
		string path = Path.Combine(Application.persistentDataPath, "Screenshot_01");
		string empty = string.Empty;
		// An empty string is passed as the second share argument. The share text is the localized
		// message followed by the rate-me URL.
		NativeShareAndroid.ShareImageAndText(path, empty, MonoSingleton<LocalizationManager>.instance.getString("NativeShareText") + MonoSingleton<MyData>.instance.iOSRateMeURL);
		yield break;
	}
	
	private void BigPackButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		// A purchase starts only when the billing check passes. The store buttons then hide and
		// the connecting label shows until ReturnFromStore. The analytics event is logged either
		// way.
		if (GoogleIAB.areSubscriptionsSupported())
		{
			GoogleIAB.purchaseProduct(MonoSingleton<MyData>.instance.pBigPack);
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.connectionLabel, true);
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.loadingIndicator, true);
			this.smallPackButton.hidden = true;
			this.bigPackButton.hidden = true;
			this.cancelButton.hidden = true;
		}
		FlurryAnalytics.logEvent("Big Saves Pack press");
	}
	
	private void SmallPackButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		// Same flow as the big pack, with the small pack's product id.
		if (GoogleIAB.areSubscriptionsSupported())
		{
			GoogleIAB.purchaseProduct(MonoSingleton<MyData>.instance.pSmallPack);
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.connectionLabel, true);
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(this.loadingIndicator, true);
			this.smallPackButton.hidden = true;
			this.bigPackButton.hidden = true;
			this.cancelButton.hidden = true;
		}
		FlurryAnalytics.logEvent("Small Saves Pack press");
	}
}
