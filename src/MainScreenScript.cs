/*
 * Builds and runs the game's main menu: Start looks up scene objects, starts iTween intro and
 * looping animations, fills the high score and tap-to-play labels, and creates Prime31 UI buttons
 * whose presence and layout depend on the game mode and purchase flags held in the MyData
 * singleton. Button handlers play a click sound and then change scene, show an ad or alert, or
 * flip a setting and store it in PlayerPrefs. Update shows the gift badge when an interstitial is
 * ready, turns a tap outside the button zones into a switch to the game scene, and raises a quit
 * alert on Escape. Alert answers come back through alertButtonClicked, which Start subscribes and
 * OnDisable unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;
using System;


public class MainScreenScript : MonoBehaviour
{
    private GameObject gameLogo;

    private GameObject hintIcon;
    private GameObject highScoreLabel;

    private exSpriteFont tapToPlayLabel;

    /// <summary>
    /// Set in Start to 1.15 times the control toggle's height. Update ignores taps whose y is at or
    /// below it and scales it to size the top-right no-start zone: a 100-pixel toggle gives 115, so
    /// that zone is y above SCREEN_HEIGHT - 287.5 and x above SCREEN_WIDTH - 143.75.
    /// </summary>
    private float touchOffset;

    /// <summary>
    /// Start shrinks the gift sprite and notification to zero and grows them with tweens; the
    /// notification stays hidden until Update finds an interstitial ready.
    /// </summary>
    private GameObject giftSprite;
    private GameObject giftNotification;
    private GameObject giftAnimation;


    private GameObject kidModeLabel;

    /// <summary>
    /// Kept as a field so alertButtonClicked can hide the button after a confirmed reset.
    /// </summary>
    UIButton resetProgressButton;
    /// <summary>
    /// Reached by name as the onComplete of the zero-length tween on this.gameObject in Start, so
    /// renaming it silently stops the gift loop. It starts a looping 0.2 punch on the gift sprite
    /// after 1.5 s and scales the notification to full size over 0.15 s, which stays invisible
    /// until Update enables it.
    /// </summary>
    private void StartPunchGift()
    {
        iTween.PunchScale(this.giftSprite, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 2.0f, "delay", 1.5f, "easeType", "liniar", "looptype", "loop"));
        iTween.ScaleTo(this.giftNotification, iTween.Hash("x", 1.0f, "y", 1.0f, "delay", 0.15f, "time", 0.15f));
    }

    // Use this for initialization
    void Start()
    {

        if (!MyData.instance.sIsRemoveAdsPurchase)
        {
        }

        if (!MyData.instance.sIsTouchControl)
        {
            // Only when tilt control is the stored choice does the screen go back to the system
            // sleep setting.
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }

        MyData.instance.sCurrentSceneName = "Main Scene";

        giftSprite = GameObject.Find("Gift_sprite");
        // Zero scale lets the ScaleTo below grow the sprite in from nothing after a 0.5 s delay.
        giftSprite.transform.localScale = new Vector3(0, 0, 1f);
        giftNotification = GameObject.Find("Gift_notification");
        giftNotification.transform.localScale = new Vector3(0, 0, 1f);
        MyData.instance.ChangeGameObjectVisibility(giftNotification, false);

        giftAnimation = GameObject.Find("Gift_animation");

        iTween.ScaleTo(this.giftSprite, iTween.Hash("x", 1.0f, "y", 1.0f, "delay", 0.5f, "time", 0.5f));
        // A tween with time 0 and a 1 s delay on this script's own object acts as a one-second
        // timer whose only job is to call StartPunchGift.
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1.0f, "y", 1.0f, "delay", 1.0f, "time", 0.0f, "onComplete", "StartPunchGift"));


        kidModeLabel = GameObject.Find("KidModeLabel");
        MyData.instance.ChangeGameObjectVisibility(kidModeLabel, false);
        // Kids mode hides all three gift objects and shows the kids label; removed ads hide the
        // gift objects again whatever the mode.
        if (MyData.instance.sCurrentGameMode == MyData.GameMode.kKids)
        {
            MyData.instance.ChangeGameObjectVisibility(giftSprite, false);
            MyData.instance.ChangeGameObjectVisibility(giftNotification, false);
            MyData.instance.ChangeGameObjectVisibility(giftAnimation, false);
            MyData.instance.ChangeGameObjectVisibility(kidModeLabel, true);
        }

        if(MyData.instance.sIsRemoveAdsPurchase)
        {
            MyData.instance.ChangeGameObjectVisibility(giftSprite, false);
            MyData.instance.ChangeGameObjectVisibility(giftNotification, false);
            MyData.instance.ChangeGameObjectVisibility(giftAnimation, false);
        }



        gameLogo = GameObject.Find("GameLogo");
		iTween.PunchScale(gameLogo,iTween.Hash("x", 0.1f, "y", 0.1f, "time", 2.0f, "delay", 2.5f,"easeType", "liniar","looptype", "loop"));






        this.hintIcon = GameObject.Find("HintAnimationGameObject");

        this.highScoreLabel = GameObject.Find("HighScoreLabel");

        // The score is shown with two decimals after a dollar sign, so 12.5 reads as the localized
        // "HighScore" text followed by " $12.50"; a score of zero or less hides the label's
        // renderer instead.
        if (MyData.instance.sHighScore > 0)
        {
            this.highScoreLabel.GetComponent<exSpriteFont>().text = LocalizationManager.instance.getString("HighScore") + " $" + MyData.instance.sHighScore.ToString("F2");
        }
        else
        {
            this.highScoreLabel.renderer.enabled = false;
        }

        this.tapToPlayLabel = GameObject.Find("TapToPlayHInt").GetComponent("exSpriteFont") as exSpriteFont;
        tapToPlayLabel.text = LocalizationManager.instance.getString("TapToPlay");

        if (MyData.instance.sCurrentGameMode == MyData.GameMode.kNormal)
        {
        }


        // The gift button appears only in normal mode without the ad removal, the same two
        // conditions that gate Update's third no-start zone. At scale 1 on a 1280-wide screen it
        // sits at x 1168, y 380.
        if (MyData.instance.sCurrentGameMode == MyData.GameMode.kNormal && !MyData.instance.sIsRemoveAdsPurchase)
        {

            UIButton giftButton = UIButton.create("hb_gift_button.png", "hb_gift_button.png", (int)(MyData.instance.SCREEN_WIDTH - 112 * MyData.instance.GLOBAL_GRAPHICS_SCALE), (int)(380 * MyData.instance.GLOBAL_GRAPHICS_SCALE));

            // Every button here follows the same steps: create at a position multiplied by
            // GLOBAL_GRAPHICS_SCALE, set 50 touch offsets, hook the handler, turn off position
            // refresh, then apply the graphics scale.
            giftButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
            giftButton.onTouchUpInside += (sender) =>
            {
                this.GiftButtonPress();
            };

            giftButton.autoRefreshPositionOnScaling = false;
            giftButton.scale = new Vector3(MyData.instance.GLOBAL_GRAPHICS_SCALE, MyData.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
        }

        if (MyData.instance.sCurrentGameMode == MyData.GameMode.kNormal)
        {
            // Rate sits at x 195 times the scale on the shared row y of SCREEN_HEIGHT - 100 times
            // the scale; in kids mode that x is taken by the reset button instead.
            UIButton rateButton = UIButton.create("hb_rate_me.png", "hb_rate_me_down.png", (int)(195 * MyData.instance.GLOBAL_GRAPHICS_SCALE), (int)(MyData.instance.SCREEN_HEIGHT - 100 * MyData.instance.GLOBAL_GRAPHICS_SCALE));


            rateButton.highlightedTouchOffsets = new UIEdgeOffsets(50);

            rateButton.onTouchUpInside += (sender) =>
            {
                this.RateButtonPress();
            };
            rateButton.autoRefreshPositionOnScaling = false;
            rateButton.scale = new Vector3(MyData.instance.GLOBAL_GRAPHICS_SCALE, MyData.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
        }

        UIButton setingButton = UIButton.create( "hb_setting.png", "hb_setting_down.png", (int)(5 * MyData.instance.GLOBAL_GRAPHICS_SCALE), (int)(MyData.instance.SCREEN_HEIGHT - 100 * MyData.instance.GLOBAL_GRAPHICS_SCALE));
        setingButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
        setingButton.onTouchUpInside += (sender) =>
        {
            this.GoToSettingMenu();
        };
        setingButton.autoRefreshPositionOnScaling = false;
        setingButton.scale = new Vector3(MyData.instance.GLOBAL_GRAPHICS_SCALE, MyData.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);


        // The toggle shows the touch-control image normally and the tilt image when selected, so
        // selected means tilt throughout this class.
        UIToggleButton controlType = UIToggleButton.create("hb_touch_control.png", "hb_tilt_control.png",
                                                                "hb_touch_control.png", (int)(MyData.instance.SCREEN_WIDTH - 205 * MyData.instance.GLOBAL_GRAPHICS_SCALE), (int)(MyData.instance.SCREEN_HEIGHT - 100 * MyData.instance.GLOBAL_GRAPHICS_SCALE));


		controlType.highlightedTouchOffsets = new UIEdgeOffsets(50);

        // SettingButtonPress receives the toggle's new selected state on each change.
        controlType.onToggle += this.SettingButtonPress;
        controlType.autoRefreshPositionOnScaling = false;
        controlType.scale = new Vector3(MyData.instance.GLOBAL_GRAPHICS_SCALE, MyData.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
        
		


        // Without the kids purchase the button shows the buy badge and leads to the kids mode
        // scene. With it, normal mode shows the kids image, and kids mode shows the normal images,
        // including the down sprite.
        string spriteName = "hb_kids_mode_with_buy_badge.png";
		string downSprite = "hb_kids_mode_down.png";
		if(MyData.instance.sIsKidsModePurchase)
		{
			spriteName = "hb_kids_mode.png";
			
			if(MyData.instance.sCurrentGameMode == MyData.GameMode.kKids)
			{
				spriteName = "hb_normal_mode.png";
				downSprite = "hb_normal_mode_down.png";
			}
		}
		
		// The y is SCREEN_HEIGHT / 1.9 with no graphics scale, and the x offset of 190 times the
		// scale matches the 190 in Update's second no-start zone.
		UIButton modeButton = UIButton.create(spriteName, downSprite,
		                                      (int)(MyData.instance.SCREEN_WIDTH - 190 * MyData.instance.GLOBAL_GRAPHICS_SCALE), (int)((MyData.instance.SCREEN_HEIGHT / 1.9f)));
		
		
		modeButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
        modeButton.onTouchUpInside += (sender) =>
        {
            this.ModeButtonPress();
        };
        modeButton.autoRefreshPositionOnScaling = false;
        modeButton.scale = new Vector3(MyData.instance.GLOBAL_GRAPHICS_SCALE, MyData.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);

        // Must follow the toggle's creation and scaling, since it reads the toggle's height.
        touchOffset = controlType.height * 1.15f;

        // Puts the toggle into its tilt image when the stored setting is tilt.
        if (!MyData.instance.sIsTouchControl)
        {
            controlType.selected = true;
        }

        // The hint icon starts collapsed on x. SettingButtonPress grows it to 1, and TweenToOrigin
        // collapses it again.
        hintIcon.transform.localScale = new Vector3(0f, 1f, 1f);


        MyData.instance.ChangeBackgroundMusicVolume(0.5f);
        // Normal mode puts career at x 290 times the scale. Kids mode has no store button, so
        // career takes the x 100 slot that store uses in normal mode.
        if (MyData.instance.sCurrentGameMode == MyData.GameMode.kNormal)
        {
            UIButton statsButton = UIButton.create("hb_career.png", "hb_career_down.png", (int)(290 * MyData.instance.GLOBAL_GRAPHICS_SCALE), (int)(MyData.instance.SCREEN_HEIGHT - 100 * MyData.instance.GLOBAL_GRAPHICS_SCALE));

            statsButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
            statsButton.onTouchUpInside += (sender) =>
            {
                this.CareerButtonPress();
            };
            statsButton.autoRefreshPositionOnScaling = false;
            statsButton.scale = new Vector3(MyData.instance.GLOBAL_GRAPHICS_SCALE, MyData.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
        }
        else
        {
            //when kids game mode then move more buttons to left side of the screen
            UIButton statsButton = UIButton.create("hb_career.png", "hb_career_down.png", (int)(100 * MyData.instance.GLOBAL_GRAPHICS_SCALE), (int)(MyData.instance.SCREEN_HEIGHT - 100 * MyData.instance.GLOBAL_GRAPHICS_SCALE));

            statsButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
            statsButton.onTouchUpInside += (sender) =>
            {
                this.CareerButtonPress();
            };
            statsButton.autoRefreshPositionOnScaling = false;
            statsButton.scale = new Vector3(MyData.instance.GLOBAL_GRAPHICS_SCALE, MyData.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
        }
        
        if (MyData.instance.sCurrentGameMode == MyData.GameMode.kNormal)
        {
            UIButton storeButton = UIButton.create("hb_store.png", "hb_store_down.png", (int)(100 * MyData.instance.GLOBAL_GRAPHICS_SCALE), (int)(MyData.instance.SCREEN_HEIGHT - 100 * MyData.instance.GLOBAL_GRAPHICS_SCALE));

            storeButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
            storeButton.onTouchUpInside += (sender) =>
            {
                this.StoreButtonPress();
            };
            storeButton.autoRefreshPositionOnScaling = false;
            storeButton.scale = new Vector3(MyData.instance.GLOBAL_GRAPHICS_SCALE, MyData.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
        }
        else if(MyData.instance.sCurrentLevel > 1)
        {
			resetProgressButton = UIButton.create("hb_reset_progress.png", "hb_reset_progress_down.png", (int)(195 * MyData.instance.GLOBAL_GRAPHICS_SCALE), (int)(MyData.instance.SCREEN_HEIGHT - 100 * MyData.instance.GLOBAL_GRAPHICS_SCALE));
			
			resetProgressButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
			resetProgressButton.onTouchUpInside += (sender) =>
			{
				this.ResetProgressButton();
			};
			
			resetProgressButton.autoRefreshPositionOnScaling = false;
			resetProgressButton.scale = new Vector3(MyData.instance.GLOBAL_GRAPHICS_SCALE, MyData.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);

        }

		// The event is reached through the type, not an instance, so the handler stays registered
		// until OnDisable removes it. Both the reset and the quit alerts answer through it.
		EtceteraAndroidManager.alertButtonClickedEvent += new System.Action<string>(alertButtonClicked);
    }


	void OnDisable()
	{
		EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClicked;
	}

	/// <summary>
	/// This handles every Etcetera alert raised while subscribed: "QUIT" from the quit dialog quits,
	/// and the reset acts only on "YES". resetProgressButton exists only in kids mode above level
	/// 1, and the reset alert that leads here comes only from that button.
	/// </summary>
	private void alertButtonClicked( string text )
	{
		// A confirmed reset puts the kids level back to 1 and zeroes kids money progress, copying
		// both into the current-level and current-money fields and saving them to PlayerPrefs.
		// Normal-mode level and money are left as they were.
		if( text == "YES" )
		{
			MyData.instance.sKidsModeLevel = 1;
			PlayerPrefs.SetInt("sKidsModeLevel", MyData.instance.sKidsModeLevel);
			MyData.instance.sCurrentLevel = MyData.instance.sKidsModeLevel;
            PlayerPrefs.SetInt("sKidsModeLevel", MyData.instance.sKidsModeLevel);
            resetProgressButton.hidden = true;
			MyData.instance.sAllMoneyProgressKidsMode = 0;
			MyData.instance.sAllMoneyProgress = MyData.instance.sAllMoneyProgressKidsMode;
            PlayerPrefs.SetFloat("sAllMoneyProgressKidsMode", MyData.instance.sAllMoneyProgressKidsMode);
		}
		
		if( text == "NO" )
		{
		}		
		
		if( text == "QUIT" )
		{
			Application.Quit();
		}
	}
	/// <summary>
	/// Unlike most handlers it does not check interactionDisabled. The alert returns at once; the
	/// chosen label, "YES" or "NO", later reaches alertButtonClicked, so these button strings must
	/// match the comparisons there.
	/// </summary>
	private void ResetProgressButton()
	{
		MyData.instance.PlaySoundEffect("buttonSFX");

		EtceteraAndroid.showAlert(string.Empty, LocalizationManager.instance.getString("ResetOrderDialog"), "YES", "NO");

		string[] buttons = new string[] { "YES", "NO" };
		FlurryAnalytics.logEvent("Reset button press");
	}

    /// <summary>
    /// Like the other scene-changing handlers, it returns without sound, scene change or logging
    /// while MyData.interactionDisabled is set.
    /// </summary>
    private void StoreButtonPress()
    {
        if (MyData.instance.interactionDisabled)
        {
            return;        
        }

        MyData.instance.PlaySoundEffect("buttonSFX");

        MyData.instance.replaceScene("StoreScene");

        FlurryAnalytics.logEvent("Store button press");
    }

    private void CareerButtonPress()
    {
        if (MyData.instance.interactionDisabled)
        {
            return;
        }

        MyData.instance.PlaySoundEffect("buttonSFX");
        MyData.instance.replaceScene("CareerScene");

        FlurryAnalytics.logEvent("Stats button press");
    }

    /// <summary>
    /// Without the kids purchase this only opens the kids mode scene. With it, the mode flips and
    /// is saved under "GameMode", changeBalanceXML runs after the new mode is set, and the level
    /// and money for that mode are copied into the current fields. MainScene then reloads so Start
    /// rebuilds the buttons for the new mode.
    /// </summary>
    private void ModeButtonPress()
    {
        if (MyData.instance.interactionDisabled)
        {
            return;
        }

        MyData.instance.PlaySoundEffect("buttonSFX");
			
        //mode normal <=> kids
		if (!MyData.instance.sIsKidsModePurchase)
		{
            MyData.instance.replaceScene("KidsModeScene");
        }
        else
        {
            if (MyData.instance.sCurrentGameMode == MyData.GameMode.kKids)
            {
                MyData.instance.sCurrentGameMode = MyData.GameMode.kNormal;
                PlayerPrefs.SetString("GameMode", "kNormal");
                BalanceManager.instance.changeBalanceXML();

                MyData.instance.sCurrentLevel = MyData.instance.sNormalModeLevel;
                MyData.instance.sAllMoneyProgress = MyData.instance.sAllMoneyProgressNormalMode;
            }
            else
            {
                MyData.instance.sCurrentGameMode = MyData.GameMode.kKids;
                PlayerPrefs.SetString("GameMode", "kKids");
                BalanceManager.instance.changeBalanceXML();

                MyData.instance.sCurrentLevel = MyData.instance.sKidsModeLevel;
                MyData.instance.sAllMoneyProgress = MyData.instance.sAllMoneyProgressKidsMode;
            }

            MyData.instance.replaceScene("MainScene");
        }


    }

    // Update is called once per frame
    void Update()
    {
        // The notification is only ever turned on here, once per frame while an interstitial is
        // available. GiftButtonPress is what hides it.
        if (!MyData.instance.sIsRemoveAdsPurchase && MyData.instance.sCurrentGameMode == MyData.GameMode.kNormal)
        {
            if (Heyzap.HZInterstitialAd.IsAvailable())
            {
                MyData.instance.ChangeGameObjectVisibility(giftNotification, true);
            }

        }

        // A tap starts the game unless it falls in one of three zones. At 1280x720, scale 1 and
        // touchOffset 115, a tap at (640, 400) starts the game. A tap at (1200, 300) lies inside x
        // above 1090 and y between 120 and 330, so it is dropped. Unity's mouse y counts up from
        // the screen bottom.
        if (Input.GetMouseButtonDown(0))
        {  
            if (Input.mousePosition.y > touchOffset)
            {
                if (Input.mousePosition.y > MyData.instance.SCREEN_HEIGHT - touchOffset * 2.5f && Input.mousePosition.x > MyData.instance.SCREEN_WIDTH - touchOffset * 1.25f)
                {
                    return;
                }
				else if(Input.mousePosition.x > MyData.instance.SCREEN_WIDTH - 190 * MyData.instance.GLOBAL_GRAPHICS_SCALE 
				        && Input.mousePosition.y > MyData.instance.SCREEN_HEIGHT / 2f - 240 * MyData.instance.GLOBAL_GRAPHICS_SCALE 
				        && Input.mousePosition.y < MyData.instance.SCREEN_HEIGHT / 2f - 30 * MyData.instance.GLOBAL_GRAPHICS_SCALE)
				{
					return;
				}
                else if (Input.mousePosition.x > MyData.instance.SCREEN_WIDTH - 120 * MyData.instance.GLOBAL_GRAPHICS_SCALE
                        && Input.mousePosition.y > MyData.instance.SCREEN_HEIGHT / 2f + 15 * MyData.instance.GLOBAL_GRAPHICS_SCALE
                        && Input.mousePosition.y < MyData.instance.SCREEN_HEIGHT / 2f + 130 * MyData.instance.GLOBAL_GRAPHICS_SCALE
                        && !MyData.instance.sIsRemoveAdsPurchase && MyData.instance.sCurrentGameMode == MyData.GameMode.kNormal)
                {
                    return;
                }
                else
                {
                    // interactionDisabled is only checked for taps that would start the game.
                    if (MyData.instance.interactionDisabled)
                    {
                        return;
                    }
                    
                    MyData.instance.replaceScene("InGameScene");

				    // "IsSecondUserAction" is a one-time flag kept across launches. Whichever
				    // tracked action comes first logs "Enter Event" with its key, and the flag
				    // then stops every later one. The same block recurs in several handlers below.
				    if (PlayerPrefs.GetString("IsSecondUserAction") != "true")
				    {
					    Dictionary<string, string> parameter;

					    PlayerPrefs.SetString("IsSecondUserAction", "true");
					    parameter = new Dictionary<string, string>();
					    parameter.Add("actionKey", "Start New Game");
					    FlurryAnalytics.logEvent("Enter Event", parameter);
				    }
                }
             }
        }
		
        // Showing the quit alert only raises the dialog. The "QUIT" answer comes through
        // alertButtonClicked, which quits the application.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			
            // Unity reports the Android back key as Escape, and every press raises another alert.
            EtceteraAndroid.showAlert(LocalizationManager.instance.getString("Quit"), LocalizationManager.instance.getString("ExitAlertBody"), "QUIT", "NO");

        }
    }

    /// <summary>
    /// The badge is hidden before the ad is shown, but Update turns it back on in any later frame
    /// where IsAvailable reports true.
    /// </summary>
    private void GiftButtonPress()
    {
        if (MyData.instance.interactionDisabled)
        {
            return;
        }

        MyData.instance.PlaySoundEffect("buttonSFX");

        MyData.instance.ChangeGameObjectVisibility(giftNotification, false);

        Heyzap.HZInterstitialAd.Show(); 
    }

    /// <summary>
    /// Opens the stored link in an Etcetera web view, logs the press, and joins the one-time
    /// first-action logging.
    /// </summary>
    private void GetMoreButtonPress()
    {
        MyData.instance.PlaySoundEffect("buttonSFX");
        EtceteraAndroid.showWebView(MyData.instance.getMoreAndroid);
        FlurryAnalytics.logEvent("Get More press");
        if (PlayerPrefs.GetString("IsSecondUserAction") != "true")
        {
            Dictionary<string, string> parameter;

            PlayerPrefs.SetString("IsSecondUserAction", "true");
            parameter = new Dictionary<string, string>();
            parameter.Add("actionKey", "Get More press");
            FlurryAnalytics.logEvent("Enter Event", parameter);
        }
    }

    /// <summary>
    /// Same steps as GetMoreButtonPress, using the Facebook link and its own event names.
    /// </summary>
    private void FaceBookButtonPress()
    {
        MyData.instance.PlaySoundEffect("buttonSFX");

        EtceteraAndroid.showWebView(MyData.instance.FacebookURL);
        FlurryAnalytics.logEvent("Facebook press");

        if (PlayerPrefs.GetString("IsSecondUserAction") != "true")
        {
            Dictionary<string, string> parameter;

            PlayerPrefs.SetString("IsSecondUserAction", "true");
            parameter = new Dictionary<string, string>();
            parameter.Add("actionKey", "Facebook press");
            FlurryAnalytics.logEvent("Enter Event", parameter);
        }
    }

    /// <summary>
    /// Same steps as GetMoreButtonPress, using the Google Plus link and its own event names.
    /// </summary>
    private void GooglePlusButtonPress()
    {
        MyData.instance.PlaySoundEffect("buttonSFX");

        EtceteraAndroid.showWebView(MyData.instance.GooglePlusURL);
        FlurryAnalytics.logEvent("Google Plus press");

        if (PlayerPrefs.GetString("IsSecondUserAction") != "true")
        {
            Dictionary<string, string> parameter;

            PlayerPrefs.SetString("IsSecondUserAction", "true");
            parameter = new Dictionary<string, string>();
            parameter.Add("actionKey", "Google Plus press");
            FlurryAnalytics.logEvent("Enter Event", parameter);
        }
    }

    private void GoToSettingMenu()
    {
        if (MyData.instance.interactionDisabled)
        {
            return;
        }

        MyData.instance.PlaySoundEffect("buttonSFX");
        Debug.Log("Go to setting menu pressed");
        MyData.instance.replaceScene("SettingMenuScene");

        FlurryAnalytics.logEvent("Setting press");
    }

    private void RateButtonPress()
    {
        if (MyData.instance.interactionDisabled)
        {
            return;
        }

        MyData.instance.PlaySoundEffect("buttonSFX");
        Application.OpenURL(MyData.instance.androidRateMeURL);

        FlurryAnalytics.logEvent("Rate press");
    }

    /// <summary>
    /// Selected means muted: it pauses background sound and stores "MuteFlag" as the string "true".
    /// Deselecting resumes the sound and stores "false".
    /// </summary>
    private void MuteButtonPress(UIToggleButton sender, bool selected)
    {
        MyData.instance.PlaySoundEffect("buttonSFX");
        if (selected)
        {
            MyData.instance.sIsSoundMute = true;
            MyData.instance.PauseBackgoundSound();
            PlayerPrefs.SetString("MuteFlag", "true");

        }
        else
        {
            MyData.instance.sIsSoundMute = false;
            MyData.instance.ResumeBackgroundSound();
            PlayerPrefs.SetString("MuteFlag", "false");
        }

        if (PlayerPrefs.GetString("IsSecondUserAction") != "true")
        {
            Dictionary<string, string> parameter;

            PlayerPrefs.SetString("IsSecondUserAction", "true");
            parameter = new Dictionary<string, string>();
            parameter.Add("actionKey", "Mute press");
            FlurryAnalytics.logEvent("Enter Event", parameter);
        }
    }

    private void SettingButtonPress(UIToggleButton sender, bool selected)
    {
        MyData.instance.PlaySoundEffect("buttonSFX");

        // CancelInvoke clears every pending Invoke on this behaviour, and here that is only
        // TweenToOrigin. Quick repeated toggles therefore restart the 3.5 s timer, and the hint
        // stays up until 3.5 s after the last press.
        this.CancelInvoke();
        this.Invoke("TweenToOrigin", 3.5f);
        // Selected is tilt, so sIsTouchControl becomes false and "TouchFlag" is stored as "false".
        // The hint then plays the sprite animation for the chosen control and widens to full x
        // scale over 0.15 s.
        if (selected)
        {
            MyData.instance.sIsTouchControl = false;
            this.hintIcon.GetComponent<exSpriteAnimation>().Play("TiltSpriteFrameAnimation");

            iTween.ScaleTo(this.hintIcon, iTween.Hash("x", 1.0f, "time", 0.15f, "easeType", "linear"));

            PlayerPrefs.SetString("TouchFlag", "false");


        }
        else
        {
            this.hintIcon.GetComponent<exSpriteAnimation>().Play("TouchSpriteFrameAnimation");
            MyData.instance.sIsTouchControl = true;
            iTween.ScaleTo(this.hintIcon, iTween.Hash("x", 1.0f, "time", 0.15f, "easeType", "linear"));

            PlayerPrefs.SetString("TouchFlag", "true");
        }


        FlurryAnalytics.logEvent("Game Control press");

        if (PlayerPrefs.GetString("IsSecondUserAction") != "true")
        {
            Dictionary<string, string> parameter;

            PlayerPrefs.SetString("IsSecondUserAction", "true");
            parameter = new Dictionary<string, string>();
            parameter.Add("actionKey", "Game Control press");
            FlurryAnalytics.logEvent("Enter Event", parameter);
        }
    }

    /// <summary>
    /// Called only by name through Invoke, so renaming it silently leaves the hint icon expanded.
    /// </summary>
    private void TweenToOrigin()
    {
        iTween.ScaleTo(this.hintIcon, iTween.Hash("x", 0f, "time", 0.15f, "easeType", "linear"));
    }



}
