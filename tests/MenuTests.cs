/*
 * Walks the store, kids mode, mode switch, career, settings and help scenes. Each test checks what
 * a scene shows, what taps write to MyData and PlayerPrefs, and which scene a button or Escape
 * leads to. A purchase is logged as not paid until the test calls GoogleIAB.approveForTest for its
 * product id, so each purchase is first tried unpaid and then approved. Its result shows one
 * Engine.Frame after the tap.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Job14_TheStoreSellsThroughTheBillingStandIn()
	{
		Load("MainScene");
		GoTo("hb_store.png", "StoreScene");
		Assert.Equal("X3", Text("heartsCounterLabel"));
		Assert.Equal("Store", Text("StoreLabel"));
		Assert.False(Shown("connectionLabel"));

		TapControl("hb_small_packs_button.png");
		// Right after the tap the purchase is pending: the connection label and indicator show,
		// and the remove-ads button stays hidden until the billing reply comes on the next frame.
		Assert.True(Shown("connectionLabel") && Shown("PuchaseIndicator"));
		Assert.Null(Control("hb_remove_ads_button.png"));
		Engine.Frame();
		Assert.True(Logged("[billing] not paid saves_pack_1"));
		Assert.False(Shown("connectionLabel"));
		Assert.NotNull(Control("hb_remove_ads_button.png"));
		Assert.Equal(3, Data.sSavesCounter);

		GoogleIAB.approveForTest(Data.pSmallPack);
		TapControl("hb_small_packs_button.png");
		Engine.Frame();
		// The approved small pack raises the saves from 3 to 8, shown as X8 and saved under
		// sSavesCounter.
		Assert.Equal("X8", Text("heartsCounterLabel"));
		Assert.Equal(8, PlayerPrefs.GetInt("sSavesCounter"));

		GoogleIAB.approveForTest(Data.pRemoveAds);
		TapControl("hb_remove_ads_button.png");
		Engine.Frame();
		Assert.True(Data.sIsRemoveAdsPurchase);
		Assert.Equal("true", PlayerPrefs.GetString("sIsRemoveAdsPurchase"));
		Assert.Null(Control("hb_remove_ads_button.png"));
		Assert.NotNull(Control("hb_small_packs_button.png"));

		GoTo("hb_kids_mode_store_button.png", "KidsModeScene");
		GoTo("hb_back.png", "MainScene");
		// Once ads are removed, the main menu no longer offers the gift button and the store no
		// longer offers the remove-ads button.
		Assert.Null(Control("hb_gift_button.png"));
		GoTo("hb_store.png", "StoreScene");
				Assert.Null(Control("hb_remove_ads_button.png"));
		GoTo(null, "MainScene");
		GoTo("hb_store.png", "StoreScene");
		GoTo("hb_back.png", "MainScene");
	}

	[Fact]
	public void Job15_KidsModeIsBoughtByATapOnItsPrice()
	{
		Load("MainScene");
		// Normal mode prices a burger part at 2.5; once kids mode is bought the same key reads
		// 1.5.
		Assert.Equal(2.5f, BalanceManager.instance.getValue("ItemPrice:BURGER"));
		GoTo("hb_kids_mode_with_buy_badge.png", "KidsModeScene");
		Assert.Equal("Get it now $4.99", Text("priceLabel"));
		// A tap at y 250 starts no purchase; the price button answers at y 150.
		Tap(384, 250);
		Assert.False(Logged("[billing] purchase"));
		Tap(384, 150);
		Assert.Equal("Connecting to the store...", Text("priceLabel"));
		Assert.True(Shown("PuchaseIndicator"));
		Engine.Frame();
		Assert.True(Logged("[billing] not paid kids_mode"));
		Assert.Equal("Get it now $4.99", Text("priceLabel"));
		Assert.False(Data.sIsKidsModePurchase);

		GoogleIAB.approveForTest(Data.pKidsMode);
		Tap(384, 150);
		Wait(0.5f);
		Assert.Equal("MainScene", Scene);
		// Buying kids mode also marks remove-ads as bought and saves the game mode as kKids.
		Assert.True(Data.sIsKidsModePurchase && Data.sIsRemoveAdsPurchase);
		Assert.Equal("true", PlayerPrefs.GetString("sIsKidsModePurchase"));
		Assert.Equal("kKids", PlayerPrefs.GetString("GameMode"));
		Assert.True(Shown("KidModeLabel"));
		Assert.NotNull(Control("hb_normal_mode.png"));
		Assert.Equal(1.5f, BalanceManager.instance.getValue("ItemPrice:BURGER"));

		// The mode is read back from PlayerPrefs on a relaunch.
		Restart();
		Assert.Equal(MyData.GameMode.kKids, Data.sCurrentGameMode);
	}

	[Fact]
	public void Job16_TheModeButtonSwapsProgressAndKidsProgressCanBeReset()
	{
		BuyKidsMode();
		Wait(0.5f);
		Assert.Null(Control("hb_store.png"));
		Assert.Null(Control("hb_reset_progress.png"));
		Assert.Equal(1.5f, BalanceManager.instance.getValue("ItemPrice:BURGER"));
		// Sets the stored normal-mode progress directly, so the switch below can be seen copying
		// it into the current level and money.
		Data.sNormalModeLevel = 6;
		Data.sAllMoneyProgressNormalMode = 40f;

		TapControl("hb_normal_mode.png");
		Wait(0.5f);
		Assert.Equal(MyData.GameMode.kNormal, Data.sCurrentGameMode);
		Assert.Equal("kNormal", PlayerPrefs.GetString("GameMode"));
		Assert.Equal(6, Data.sCurrentLevel);
		Assert.Equal(40f, Data.sAllMoneyProgress);
		Assert.Equal(2.5f, BalanceManager.instance.getValue("ItemPrice:BURGER"));
		Assert.NotNull(Control("hb_store.png"));

		Data.sKidsModeLevel = 4;
		Data.sAllMoneyProgressKidsMode = 9f;
		TapControl("hb_kids_mode.png");
		Wait(0.5f);
		Assert.Equal(4, Data.sCurrentLevel);
		Assert.Equal(9f, Data.sAllMoneyProgress);
		// The reset button asks first. NO keeps level 4; YES sets the kids level to 1 and the
		// money to 0, both in memory and in PlayerPrefs, and then hides the button.
		TapControl("hb_reset_progress.png");
		Answer("NO");
		Assert.Equal(4, Data.sKidsModeLevel);
		TapControl("hb_reset_progress.png");
		Answer("YES");
		Assert.Equal(1, Data.sKidsModeLevel);
		Assert.Equal(1, Data.sCurrentLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("sKidsModeLevel"));
		Assert.Equal(0f, Data.sAllMoneyProgress);
		Assert.Equal(0f, PlayerPrefs.GetFloat("sAllMoneyProgressKidsMode"));
		Assert.Null(Control("hb_reset_progress.png"));
	}

	[Fact]
	public void Job17_CareerShowsTheSavedStats()
	{
		// Career stats are seeded in PlayerPrefs before Restart so that the new launch reads them.
		PlayerPrefs.SetInt("sCareerOrders", 25);
		PlayerPrefs.SetFloat("sCareerWages", 12.5f);
		PlayerPrefs.SetInt("sCareerWorkTime", 90061);
		PlayerPrefs.SetFloat("sCareerBestBurger", 4.25f);
		PlayerPrefs.SetFloat("sCareerHighestBurger", 7.26f);
		Restart();
		Load("MainScene");
		GoTo("hb_career.png", "CareerScene");
		Assert.Equal("Career", Text("CareerLabel"));
		Assert.Equal("Position  -  Junior", Text("PositionLabel"));
		Assert.Equal("Wages  -  $12.5", Text("WagesLabel"));
		// 90061 seconds is 1 day, 1 hour, 1 minute and 1 second; the label keeps only days, hours
		// and minutes.
		Assert.Equal("Work time  -  01d:01h:01m", Text("WorkTimeLabel"));
		Assert.Equal("Orders  -  25", Text("OrdersLabel"));
		Assert.Equal("Best burger  -  $4.25", Text("BestBurgerLabel"));
		Assert.Equal("Highest burger  -  7.3m", Text("HighestBurgerLabel"));

		TapControl("hb_google_pgs.png");
		Assert.True(Logged("[play games] authenticate"));
		Assert.False(Logged("[play games] show leaderboard"));
		GoTo(null, "MainScene");
		// Raising the orders to 130 while away from the scene is enough for its next load to show
		// Senior.
		PlayerPrefs.SetInt("sCareerOrders", 130);
		GoTo("hb_career.png", "CareerScene");
		Assert.Equal("Position  -  Senior", Text("PositionLabel"));
		GoTo("hb_back.png", "MainScene");
	}

	[Fact]
	public void Job18_SettingsAreAppliedAndSaved()
	{
		Load("MainScene");
		GoTo("hb_setting.png", "SettingMenuScene");
		Assert.Equal("Settings", Text("settingLabel"));
		Assert.False(Shown("restorePurchaseLabel"));

		TapControl("hb_sound_off.png");
		Assert.True(Data.sIsSoundMute);
		Assert.Equal("true", PlayerPrefs.GetString("MuteFlag"));
		Assert.True(Logged("[audio] pause BackgroundMusic"));
		TapControl("hb_sound_on.png");
		Assert.False(Data.sIsSoundMute);
		Assert.Equal("false", PlayerPrefs.GetString("MuteFlag"));

		TapControl("hb_next.png");
		Assert.Equal("Einstellungen", Text("settingLabel"));
		Assert.Equal("Deutsch", Text("currentLangLabel"));
		Assert.Equal("de", PlayerPrefs.GetString("CurrentLanguage"));
		TapControl("hb_prev.png");
		TapControl("hb_prev.png");
		Assert.Equal("ru", PlayerPrefs.GetString("CurrentLanguage"));
		Assert.Equal("Настройки", Text("settingLabel"));
		TapControl("hb_next.png");
		Assert.Equal("en", PlayerPrefs.GetString("CurrentLanguage"));

		UITouchableControl slider = Control("hb_slider_track.png");
		// Taps 80% of the way along the track. Control y runs the other way from tap y, so it is
		// flipped against Screen.height, as TapControl does.
		Tap(slider.x + slider.width * 0.8f, Screen.height - slider.y - 1f);
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("TiltControlCoef"), 2);
		// A tap at the left end of the track stores 0.1, not 0.
		Tap(slider.x, Screen.height - slider.y - 1f);
		Assert.Equal(0.1f, Data.sTiltCoef);
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("TiltControlCoef"));

		TapControl("hb_facebook.png");
		Assert.True(Logged("[web view] " + Data.FacebookURL));
		TapControl("hb_google_plus.png");
		Assert.True(Logged("[web view] " + Data.GooglePlusURL));
		TapControl("hb_mail.png");
		Assert.True(Logged("[mail] to " + Data.feedbackAdress + " subject " + Data.feedbackSubject));
		Assert.True(Logged("Device: " + SystemInfo.deviceModel));

		GoTo("hb_help.png", "HelpScene");
		GoTo("hb_back.png", "SettingMenuScene");
		GoTo("hb_back.png", "MainScene");
		GoTo("hb_setting.png", "SettingMenuScene");
		GoTo(null, "MainScene");

		Restart();
		Load("SettingMenuScene");
		Assert.Equal("English", Text("currentLangLabel"));
		Assert.Equal(0.1f, Data.sTiltCoef);
		// The slider's value field is read by reflection because the test only holds it as a
		// UITouchableControl.
		Assert.Equal(0.1f, Control("hb_slider_track.png").GetType().GetField("value").GetValue(Control("hb_slider_track.png")));
	}

	[Fact]
	public void Job19_HelpShowsPageThree()
	{
		Load("HelpScene");
		Assert.Equal(LocalizationManager.instance.getString("HelpPage3"), Text("HelpText"));
		Assert.StartsWith("Catch the falling parts", Text("HelpText"));
		Assert.Equal(2, Find("Pages").GetComponent<exSpriteAnimation>().frame);
		Assert.Equal(2, Find("Screenshots").GetComponent<exSpriteAnimation>().frame);
		Assert.False(Shown("PreviousLabel") || Shown("NextLabel") || Shown("Pages"));
		// The scene's DisabledAnimateFlag call is expected to fail with a log line; Dispose would
		// still fail the test on any EXCEPTION line.
		Assert.True(Logged("HelpSceneScript.DisabledAnimateFlag couldn't be called"));
		GoTo(null, "SettingMenuScene");
	}
}
