/*
 * Builds the settings screen and applies each change as soon as the user makes it. Start finds six
 * sprite-font labels by scene object name and creates a mute toggle, three link buttons, back,
 * help, two language arrows and a tilt slider, all placed relative to the screen size and scaled
 * by GLOBAL_GRAPHICS_SCALE. Mute and tilt handlers update the MyData singleton and persist the
 * value to PlayerPrefs at once. The language is tracked as an index into
 * LocalizationManager.languageArray; each arrow moves that index with wraparound, pushes the new
 * language into the manager, calls changeLanguage and then refreshes every label through
 * UpdateStrings. Start must run first, because UpdateStrings relies on the label fields that Start
 * assigns.
 */
using UnityEngine;

public class SettingMenuSceneScript : MonoBehaviour {
	exSpriteFont currentLanguageLabel;
	exSpriteFont settingLabel;
	exSpriteFont languageLabel;
	exSpriteFont soundLabel;
	exSpriteFont restorePurchaseLabel;
	exSpriteFont tiltSensitivityLabel;

	/// <summary>
	/// Index of the active language within languageArray. It stays 0 if no entry equals the
	/// manager's currentLanguage.
	/// </summary>
	int currentLanguage;
	// Use this for initialization
	void Start () {
		// The scan has no break, so if the same language appears twice the last matching index is
		// the one kept.
		for(int i=0; i<MonoSingleton<LocalizationManager>.instance.languageArray.Length; i++){
			if(MonoSingleton<LocalizationManager>.instance.currentLanguage == MonoSingleton<LocalizationManager>.instance.languageArray[i])
			{						  
				currentLanguage = i;
			}
		}
		// Labels are located by GameObject name, so each name must match the scene exactly. If one
		// doesn't, Find returns null and the chained GetComponent call throws, which stops the
		// rest of Start.
		tiltSensitivityLabel = GameObject.Find("tiltSettingLabel").GetComponent("exSpriteFont") as exSpriteFont;
		tiltSensitivityLabel.text = MonoSingleton<LocalizationManager>.instance.getString("TiltSensitivityLabel");
		
		currentLanguageLabel = GameObject.Find("currentLangLabel").GetComponent("exSpriteFont") as exSpriteFont;
		settingLabel = GameObject.Find("settingLabel").GetComponent("exSpriteFont") as exSpriteFont;
		languageLabel = GameObject.Find("languageLabel").GetComponent("exSpriteFont") as exSpriteFont;
		soundLabel = GameObject.Find("soundLabel").GetComponent("exSpriteFont") as exSpriteFont;
		restorePurchaseLabel = GameObject.Find("restorePurchaseLabel").GetComponent("exSpriteFont") as exSpriteFont;

		// Example with width 800, height 1280 and scale 1: x = 400 - 240 = 160 and y = 640 - 285 =
		// 355. The int cast truncates any fraction.
		UIToggleButton muteButton = UIToggleButton.create("hb_sound_off.png", "hb_sound_on.png",
		                                                  "hb_sound_on.png",
		                                                  (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH/2 - 240*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE),
		                                                  (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT/2 - 285*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE));
		muteButton.highlightedTouchOffsets = new UIEdgeOffsets(50, 50, 50, 50);
		muteButton.onToggle += MuteButtonPress;
	    muteButton.autoRefreshPositionOnScaling = false;
		muteButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
		
		// Shows the stored mute state on the toggle and pauses background audio. When sound is not
		// muted, the audio is left as it is.
		if(MonoSingleton<MyData>.instance.sIsSoundMute)
		{
			muteButton.selected = true;		
			MonoSingleton<MyData>.instance.PauseBackgoundSound();
		}
		
		// The restore-purchase label is only hidden through its renderer, so UpdateStrings still
		// sets its text.
		restorePurchaseLabel.renderer.enabled = false;
		
		// The three link buttons sit in one row, offset by ±SCREEN_WIDTH/3.15 around the centre
		// and shifted left by 45*scale. With width 800, height 1280 and scale 1, x is about 101,
		// 355 and 608, and y = 640 + 365.7, which truncates to 1005.
		UIButton fbButton = UIButton.create("hb_facebook.png", "hb_facebook_down.png",
		                                    (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH/2 - MonoSingleton<MyData>.instance.SCREEN_WIDTH/3.15 - 45*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE),
		                                           (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT/2 + MonoSingleton<MyData>.instance.SCREEN_HEIGHT/3.5));
		fbButton.highlightedTouchOffsets = new UIEdgeOffsets(50, 50, 50, 50);
		fbButton.onTouchUpInside += (sender) => FaceBookButtonPress();
		fbButton.autoRefreshPositionOnScaling = false;
		fbButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
		
		UIButton gpButton = UIButton.create("hb_google_plus.png", "hb_google_plus_down.png",
		                                    (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH/2 - 45*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE),
		                                           (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT/2 + MonoSingleton<MyData>.instance.SCREEN_HEIGHT/3.5));
		gpButton.highlightedTouchOffsets = new UIEdgeOffsets(50, 50, 50, 50);
		gpButton.onTouchUpInside += (sender) => GooglePlusButtonPress();
		gpButton.autoRefreshPositionOnScaling = false;
		gpButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
		
		UIButton mButton = UIButton.create("hb_mail.png", "hb_mail_down.png",
		                                   (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH/2 + MonoSingleton<MyData>.instance.SCREEN_WIDTH/3.15 - 45*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE),
		                                          (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT/2 + MonoSingleton<MyData>.instance.SCREEN_HEIGHT/3.5));
		mButton.highlightedTouchOffsets = new UIEdgeOffsets(50, 50, 50, 50);
		mButton.onTouchUpInside += (sender) => FeedbackButtonPress();
		mButton.autoRefreshPositionOnScaling = false;
		mButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
		
		UIButton btmButton = UIButton.create("hb_back.png", "hb_back_down.png",
		                                     10,
		                                     (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT - 100*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE));
		btmButton.highlightedTouchOffsets = new UIEdgeOffsets(50, 50, 50, 50);
		btmButton.onTouchUpInside += (sender) => BackToMainMenuButtonPress();
	    btmButton.autoRefreshPositionOnScaling = false;
		btmButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
		
		// The arrows sit at a quarter and three quarters of the width. With width 800 and scale 1,
		// the x values are 200 and 600 - 46 = 554, and both y values are 640 + 200 = 840.
		UIButton prevLBtn = UIButton.create("hb_prev.png", "hb_prev_down.png",
		                                    (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH/4),
		                                    (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT/2 + 200*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE));
		prevLBtn.onTouchUpInside += (sender) => PrevLangButtonPress();
	    prevLBtn.autoRefreshPositionOnScaling = false;
		prevLBtn.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
		prevLBtn.highlightedTouchOffsets = new UIEdgeOffsets(50, 50, 50, 50);
		
		UIButton nextLBtn = UIButton.create("hb_next.png", "hb_next_down.png",
		                                    (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH/4*3 - 46*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE),
		                                    (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT/2 + 200*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE));
		nextLBtn.onTouchUpInside += (sender) => NextLangButtonPress();
	    nextLBtn.autoRefreshPositionOnScaling = false;
		nextLBtn.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
		nextLBtn.highlightedTouchOffsets = new UIEdgeOffsets(50, 50, 50, 50);

		// The 195 horizontal offset is not multiplied by GLOBAL_GRAPHICS_SCALE, unlike the
		// vertical offset, and this slider gets no scale assignment.
		UISlider tiltSlider = UISlider.create("hb_slider_knob.png", "hb_slider_track.png",
		                                      (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH * 0.5f - 195),
		                                      (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT * 0.5f + 46 * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE),
		                                      UISliderLayout.Horizontal, 2, true);
		
		tiltSlider.highlightedTouchOffsets = new UIEdgeOffsets(50, 50, 50, 50);
		tiltSlider.onChange += (sender,val) => tiltSliderChange(val);
		// The slider starts at the coefficient held in MyData, so the screen opens showing the
		// current sensitivity.
		tiltSlider.value = MonoSingleton<MyData>.instance.sTiltCoef;

		UIButton helpButton = UIButton.create("hb_help.png", "hb_help_down.png",
		                                      (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH - 105*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE),
		                                      (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT - 100*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE));
		helpButton.highlightedTouchOffsets = new UIEdgeOffsets(50, 50, 50, 50);
		helpButton.onTouchUpInside += (sender) => HelpButtonPress();
		helpButton.autoRefreshPositionOnScaling = false;
		helpButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
		
		// This call comes last because it writes to every label field found above.
		UpdateStrings();
	}
	
	/// <summary>
	/// Any positive slider value is stored as it is. Zero or below is replaced by 0.1, so a
	/// coefficient of 0 is never stored. For example, val 0 saves 0.1 under "TiltControlCoef". Both
	/// branches update MyData and PlayerPrefs together.
	/// </summary>
	void tiltSliderChange(float val){
		if(val > 0){
			MonoSingleton<MyData>.instance.sTiltCoef = val;
			PlayerPrefs.SetFloat("TiltControlCoef", MonoSingleton<MyData>.instance.sTiltCoef);
		}
		else
		{
			MonoSingleton<MyData>.instance.sTiltCoef = 0.1f;
			PlayerPrefs.SetFloat("TiltControlCoef", MonoSingleton<MyData>.instance.sTiltCoef);
		}
	}


	void Update()
	{
		// On Android the hardware back key arrives as KeyCode.Escape, so it takes the same path as
		// the back button: a click sound, then MainScene.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
			MonoSingleton<MyData>.instance.replaceScene("MainScene");
		}
	}
	
	void FaceBookButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		// The profile URL comes from MyData and opens in an Android web view. The analytics event
		// is logged after the view is requested.
		Prime31.EtceteraAndroid.showWebView(MonoSingleton<MyData>.instance.FacebookURL);
		Prime31.FlurryAnalytics.logEvent("Facebook press");
	}
	
	void GooglePlusButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		Prime31.EtceteraAndroid.showWebView(MonoSingleton<MyData>.instance.GooglePlusURL);
		Prime31.FlurryAnalytics.logEvent("Google Plus press");
	}
	
	/// <summary>
	/// The click sound is requested before the mute flag changes. The new state goes to MyData, the
	/// background audio and PlayerPrefs under "MuteFlag" as the string "true" or "false".
	/// </summary>
	void MuteButtonPress( UIToggleButton sender, bool selected )
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		
		if(selected)
		{
			MonoSingleton<MyData>.instance.sIsSoundMute = true;		
			MonoSingleton<MyData>.instance.PauseBackgoundSound();
			PlayerPrefs.SetString("MuteFlag", "true");
		} else {
			MonoSingleton<MyData>.instance.sIsSoundMute = false;		
			MonoSingleton<MyData>.instance.ResumeBackgroundSound();
			PlayerPrefs.SetString("MuteFlag", "false");
		}
	}
	
	void BackToMainMenuButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		
		MonoSingleton<MyData>.instance.replaceScene("MainScene");	
	}
	
	void FeedbackButtonPress()
	{
		// The body starts with blank lines that leave room for the user's message above a block
		// holding the device model, OS and app version. The final false argument sends the body as
		// plain text, not HTML.
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		
		//string email, string subject, string body, bool html
		Prime31.EtceteraAndroid.showEmailComposer(MonoSingleton<MyData>.instance.feedbackAdress,
		                                          MonoSingleton<MyData>.instance.feedbackSubject,
		                                          "\n\n\n\n\n\n===== Please don't remove this! =====\n" +
		                                          "Device: " + SystemInfo.deviceModel + "\n" +
		                                          "OS version: " + SystemInfo.operatingSystem + "\n" +
		                                          "App version: " + 1.6 + " \n" +
		                                          "==============================", false);
	}
	
	void RestorePurchaseButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
	}
	
	/// <summary>
	/// Steps back through the language list, wrapping from the first entry to the last. With three
	/// languages the index goes 0, 2, 1, 0.
	/// </summary>
	void PrevLangButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		if(currentLanguage > 0)
		{
			currentLanguage -= 1;
		}
		else
		{
			currentLanguage = MonoSingleton<LocalizationManager>.instance.languageArray.Length-1;
		}
		
		// The manager must switch languages before UpdateStrings runs, or the labels would re-read
		// strings from the old language.
		MonoSingleton<LocalizationManager>.instance.currentLanguage = MonoSingleton<LocalizationManager>.instance.languageArray[currentLanguage];
		MonoSingleton<LocalizationManager>.instance.changeLanguage();
		UpdateStrings();
	}
	
	/// <summary>
	/// Steps forward, wrapping from the last index to 0. With three languages, 2 becomes 0.
	/// </summary>
	void NextLangButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		if(currentLanguage < MonoSingleton<LocalizationManager>.instance.languageArray.Length-1)
		{
			currentLanguage += 1;
		}
		else
		{
			currentLanguage = 0;
		}
		
		MonoSingleton<LocalizationManager>.instance.currentLanguage = MonoSingleton<LocalizationManager>.instance.languageArray[currentLanguage];
		MonoSingleton<LocalizationManager>.instance.changeLanguage();
		UpdateStrings();
	}
	
	/// <summary>
	/// Re-reads six localization keys into the labels. Its output depends on the language the
	/// manager holds when it is called.
	/// </summary>
	void UpdateStrings()
	{
		currentLanguageLabel.text = MonoSingleton<LocalizationManager>.instance.getString("CurrentLanguage");
		settingLabel.text = MonoSingleton<LocalizationManager>.instance.getString("Setting");
		languageLabel.text = MonoSingleton<LocalizationManager>.instance.getString("Language");
		soundLabel.text = MonoSingleton<LocalizationManager>.instance.getString("SoundSetting");
		restorePurchaseLabel.text = MonoSingleton<LocalizationManager>.instance.getString("RestorePurchases");
		tiltSensitivityLabel.text = MonoSingleton<LocalizationManager>.instance.getString("TiltSensitivityLabel");
	}

	void HelpButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		// The scene change is requested before the analytics event is logged.
		MonoSingleton<MyData>.instance.replaceScene("HelpScene");
		Prime31.FlurryAnalytics.logEvent("Help press");
	}
	
}
