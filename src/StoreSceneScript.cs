/*
 * Runs the in-app store screen: it starts Google Play purchases and shows a waiting state until
 * other code reports the result. Start finds the title, counter and heart objects, hides three
 * progress objects (connection label, purchase and loading indicators), and creates kids-mode,
 * small pack, big pack, remove-ads and back buttons. Remove-ads and kids-mode start hidden when
 * MyData already records them as bought. Pressing a pack or remove-ads starts a purchase only if
 * areSubscriptionsSupported returns true; it then shows the progress objects and hides all four
 * product buttons. Four public methods, called from outside this file, end the waiting state by
 * hiding the progress objects and showing the buttons again, while the purchase flags keep bought
 * items hidden.
 */
using UnityEngine;

public class StoreSceneScript : MonoBehaviour {
	/// <summary>
	/// These buttons are kept as fields because the purchase handlers and the public result
	/// callbacks hide and show them repeatedly.
	/// </summary>
	UIButton				removeAdsButton;
	UIButton				smallPackButton;
	UIButton				bigPackButton;
	UIButton				kidsModeButon;
	
	exSpriteFont			totalSaveMe;
	exSpriteFont			heartsCounterLabel;
	exSpriteFont			storeLabel;
	
	/// <summary>
	/// The first three of these objects are shown or hidden together as one busy indicator while a
	/// purchase is pending.
	/// </summary>
	GameObject				connectionLabel;
	GameObject				purchaseIndicator;
	GameObject				loadingIndicator;
	GameObject				heartIconObject;
	
	void Start() {			
		// The lookups use exact scene object names, including the spellings in "PuchaseIndicator"
		// and "Loading Indicator".
		storeLabel = GameObject.Find("StoreLabel").GetComponent("exSpriteFont") as exSpriteFont;
		storeLabel.text = MonoSingleton<LocalizationManager>.instance.getString("StoreLabel");
		
		connectionLabel = GameObject.Find("connectionLabel");
		// The connection text is set while the label is still hidden, so it is ready whenever a
		// purchase shows it.
		connectionLabel.GetComponent<exSpriteFont>().text = MonoSingleton<LocalizationManager>.instance.getString("ConnectToStore");
		purchaseIndicator = GameObject.Find("PuchaseIndicator");
		loadingIndicator = GameObject.Find("Loading Indicator");
		
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(connectionLabel, false);
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(purchaseIndicator, false);
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(loadingIndicator, false);
		
		// All four product buttons share x = W/2 - 255*scale and are 125*scale apart vertically.
		// With height 1280 and scale 1 they stack at y 440 (kids mode), 565 (small), 690 (big) and
		// 815 (remove ads).
		smallPackButton = UIButton.create("hb_small_packs_button.png", "hb_packs_down.png",
		                                  (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH/2 - 255*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE),
		                                  (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT/2 - 75*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE));
		smallPackButton.highlightedTouchOffsets = new UIEdgeOffsets(50, 50, 50, 50);
		smallPackButton.onTouchUpInside += (sender) => SmallPackButtonPress();
		smallPackButton.autoRefreshPositionOnScaling = false;
		smallPackButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
		
		bigPackButton = UIButton.create("hb_large_packs_button.png", "hb_packs_down.png",
		                                (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH/2 - 255*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE),
		                                (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT/2 + 50*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE));
		bigPackButton.highlightedTouchOffsets = new UIEdgeOffsets(50, 50, 50, 50);
		bigPackButton.onTouchUpInside += (sender) => BigPackButtonPress();
		bigPackButton.autoRefreshPositionOnScaling = false;
		bigPackButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
		
		UIButton btmButton = UIButton.create("hb_back.png", "hb_back_down.png",
		                                     10,
		                                     (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT - 100*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE));
		btmButton.highlightedTouchOffsets = new UIEdgeOffsets(50, 50, 50, 50);
		btmButton.onTouchUpInside += (sender) => BackToMainMenuButtonPress();
	    btmButton.autoRefreshPositionOnScaling = false;
		btmButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
		
		removeAdsButton = UIButton.create("hb_remove_ads_button.png", "hb_packs_down.png",
		                                  (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH/2 - 255*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE),
		                                  (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT/2 + 175*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE));
		removeAdsButton.highlightedTouchOffsets = new UIEdgeOffsets(50, 50, 50, 50);
		removeAdsButton.onTouchUpInside += (sender) => RemoveAdsButtonPress();
	    removeAdsButton.autoRefreshPositionOnScaling = false;
		removeAdsButton.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
		
		// This is the first of several checks on the same flag; each code path that shows buttons
		// again checks it before showing remove-ads.
		if(MonoSingleton<MyData>.instance.sIsRemoveAdsPurchase)
		{
			removeAdsButton.hidden = true;
		}
		
		kidsModeButon = UIButton.create("hb_kids_mode_store_button.png", "hb_packs_down.png",
		                                (int)(MonoSingleton<MyData>.instance.SCREEN_WIDTH/2 - 255*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE),
		                                (int)(MonoSingleton<MyData>.instance.SCREEN_HEIGHT/2 - 200*MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE));
		kidsModeButon.highlightedTouchOffsets = new UIEdgeOffsets(50, 50, 50, 50);
		// Kids mode changes scene rather than starting a purchase itself.
		kidsModeButon.onTouchUpInside += (sender) => GoTokidsMode();
	    kidsModeButon.autoRefreshPositionOnScaling = false;
		kidsModeButon.scale = new Vector3(MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
		
		if(MonoSingleton<MyData>.instance.sIsKidsModePurchase)
		{
			kidsModeButon.hidden = true;
		}
		
		totalSaveMe = GameObject.Find("TotalSaveMeLabel").GetComponent<exSpriteFont>();
		totalSaveMe.text = MonoSingleton<LocalizationManager>.instance.getString("TotalSaveMe");
		
		heartsCounterLabel = GameObject.Find("heartsCounterLabel").GetComponent<exSpriteFont>();
		// The counter is shown with an X prefix, for example 5 saves displays as "X5".
		heartsCounterLabel.text = "X" + MonoSingleton<MyData>.instance.sSavesCounter;
		
		heartIconObject = GameObject.Find("heartIcon");
	}
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
			MonoSingleton<MyData>.instance.replaceScene("MainScene");
		}
	}
	
	void GoTokidsMode()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		MonoSingleton<MyData>.instance.replaceScene("KidsModeScene");
	}
	
	/// <summary>
	/// Puts the idle layout back after a failed purchase without changing any counters.
	/// </summary>
	public void PurchaseFailed()
	{
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(connectionLabel, false);
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(purchaseIndicator, false);
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(loadingIndicator, false);
		
		smallPackButton.hidden = false;
		bigPackButton.hidden = false;
		
		if(!MonoSingleton<MyData>.instance.sIsRemoveAdsPurchase)
		{
			removeAdsButton.hidden = false;
		}
		
		if(!MonoSingleton<MyData>.instance.sIsKidsModePurchase)
		{
			kidsModeButon.hidden = false;
		}
	}
	
	/// <summary>
	/// Called after saves are added: it re-reads sSavesCounter, plays the coin sound and pulses the
	/// total label and the heart. The total label is found again by name rather than through the
	/// totalSaveMe field.
	/// </summary>
	public void UpdateSaveMeCounter()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("coinSFX");
		
		heartsCounterLabel.text = "X" + MonoSingleton<MyData>.instance.sSavesCounter;
		
		iTween.PunchScale(GameObject.Find("TotalSaveMeLabel"), iTween.Hash("x", 0.25f, "y", 0.25f, "time", 0.5, "delay", 0.0f, "easeType", "liniar"));
		// The heart's pulse starts 0.15 seconds after the label's, so the two bounce one after the
		// other over 0.5 seconds each.
		iTween.PunchScale(heartIconObject, iTween.Hash("x", 0.25f, "y", 0.25f, "time", 0.5, "delay", 0.15f, "easeType", "liniar"));
		
		// After the animation starts, the waiting state is cleared the same way as in
		// PurchaseFailed.
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(connectionLabel, false);
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(purchaseIndicator, false);
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(loadingIndicator, false);
		
		smallPackButton.hidden = false;
		bigPackButton.hidden = false;
		
		if(!MonoSingleton<MyData>.instance.sIsRemoveAdsPurchase)
		{
			removeAdsButton.hidden = false;
		}
		
		if(!MonoSingleton<MyData>.instance.sIsKidsModePurchase)
		{
			kidsModeButon.hidden = false;
		}
	}
	
	/// <summary>
	/// The remove-ads button stays hidden only if sIsRemoveAdsPurchase is already true when this
	/// runs, so the caller must set that flag before calling.
	/// </summary>
	public void OnRemoveAdsComplete()
	{
		
		MonoSingleton<MyData>.instance.PlaySoundEffect("coinSFX");
		
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(connectionLabel, false);
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(purchaseIndicator, false);
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(loadingIndicator, false);
		
		smallPackButton.hidden = false;
		bigPackButton.hidden = false;
		
		if(!MonoSingleton<MyData>.instance.sIsRemoveAdsPurchase)
		{
			removeAdsButton.hidden = false;
		}
		
		if(!MonoSingleton<MyData>.instance.sIsKidsModePurchase)
		{
			kidsModeButon.hidden = false;
		}
	}
	
	/// <summary>
	/// When areSubscriptionsSupported returns false, no purchase starts and the screen doesn't
	/// change, but the analytics event is still logged.
	/// </summary>
	void RemoveAdsButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		
		if(Prime31.GoogleIAB.areSubscriptionsSupported())
		{
			
			Prime31.GoogleIAB.purchaseProduct(MonoSingleton<MyData>.instance.pRemoveAds);
			
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(connectionLabel, true);
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(purchaseIndicator, true);
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(loadingIndicator, true);
			
			// Every product button is hidden during the wait so no second purchase can start. The
			// result callbacks decide which ones come back.
			removeAdsButton.hidden = true;
			smallPackButton.hidden = true;
			bigPackButton.hidden = true;
			kidsModeButon.hidden = true;
		}
		
		Prime31.FlurryAnalytics.logEvent("Remove ads press");
	}
	
	/// <summary>
	/// Unlike the other result handlers, this hides remove-ads regardless of the purchase flag.
	/// Kids mode is still shown again only when it is not bought.
	/// </summary>
	public void HideRemoveAdsButton()
	{
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(connectionLabel, false);
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(purchaseIndicator, false);
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(loadingIndicator, false);
		
		smallPackButton.hidden = false;
		bigPackButton.hidden = false;
		
		removeAdsButton.hidden = true;
		
		if(!MonoSingleton<MyData>.instance.sIsKidsModePurchase)
		{
			kidsModeButon.hidden = false;
		}
	}

	void BackToMainMenuButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		
		MonoSingleton<MyData>.instance.replaceScene("MainScene");
	}

	/// <summary>
	/// Follows the same pattern as remove-ads: gate, purchase, show the busy state and hide the
	/// buttons, but with the pBigPack product id.
	/// </summary>
	void BigPackButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		
		if(Prime31.GoogleIAB.areSubscriptionsSupported())
		{
			Prime31.GoogleIAB.purchaseProduct(MonoSingleton<MyData>.instance.pBigPack);
		
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(connectionLabel, true);
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(purchaseIndicator, true);
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(loadingIndicator, true);
			
			removeAdsButton.hidden = true;
			smallPackButton.hidden = true;
			bigPackButton.hidden = true;
			kidsModeButon.hidden = true;
		}
		
		Prime31.FlurryAnalytics.logEvent("Big Saves Pack press");
	}
	
	/// <summary>
	/// Same flow as the big pack, using the pSmallPack product id and its own analytics event.
	/// </summary>
	void SmallPackButtonPress()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("buttonSFX");
		
		if(Prime31.GoogleIAB.areSubscriptionsSupported())
		{
			
			Prime31.GoogleIAB.purchaseProduct(MonoSingleton<MyData>.instance.pSmallPack);
			
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(connectionLabel, true);
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(purchaseIndicator, true);
			MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(loadingIndicator, true);
			
			removeAdsButton.hidden = true;
			smallPackButton.hidden = true;
			bigPackButton.hidden = true;
			kidsModeButon.hidden = true;
		}
		
		Prime31.FlurryAnalytics.logEvent("Small Saves Pack press");
	}
}
