/*
 * Runs a screen that sells a kids mode. Start looks up scene objects by name, fills in localized
 * text, hides the purchase and loading indicators, sizes the price label by language and builds a
 * back button. Update treats a press inside a horizontal band of the screen as a buy request and
 * starts a Google in-app purchase. isPurchaseInProgress is shared state: Update sets it and
 * PurchaseKidModeFailed clears it. LoadKidsModeMainMenu switches the stored game state to kids
 * mode and loads the main scene.
 */
using UnityEngine;

public class KidsModeSceneScript : MonoBehaviour 
{
    private GameObject descriptionLabel             = null;
    private GameObject priceLabel                   = null;
	private GameObject purchaseIndicator			= null;

    /// <summary>
    /// Blocks a second purchase request while one is pending. After Start, only
    /// PurchaseKidModeFailed sets it back to false.
    /// </summary>
    private bool isPurchaseInProgress               = false;

    private GameObject loadingIndicator		        = null;
        
    void Start()
    {
        descriptionLabel = GameObject.Find("descriptionLabel");
        (descriptionLabel.GetComponent("exSpriteFont") as exSpriteFont).text = LocalizationManager.instance.getString("KidsModeDescription");
		
		purchaseIndicator = GameObject.Find("PuchaseIndicator");
		MyData.instance.ChangeGameObjectVisibility(purchaseIndicator, false);

        isPurchaseInProgress = false;

        loadingIndicator = GameObject.Find("Loading Indicator");
		MyData.instance.ChangeGameObjectVisibility(loadingIndicator, false);

        priceLabel = GameObject.Find("priceLabel");
        (priceLabel.GetComponent("exSpriteFont") as exSpriteFont).text = LocalizationManager.instance.getString("GetItNow") + " $4.99";

        string currentLanguage = PlayerPrefs.GetString("CurrentLanguage");

        // Languages other than ru, fr and de keep the label's scale as set in the scene.
        if (currentLanguage == "ru")
            priceLabel.transform.localScale = new Vector3(0.65f, 0.65f, 1.0f);
        
        if (currentLanguage == "fr")
            priceLabel.transform.localScale = new Vector3(0.575f, 0.575f, 1.0f);

        if (currentLanguage == "de")
            priceLabel.transform.localScale = new Vector3(0.75f, 0.75f, 1.0f);

        // Places the button 100 scaled units below the screen height. For example, a height of 768
        // at scale 1 gives y = 668.
        UIButton button = UIButton.create("hb_back.png",
                                             "hb_back_down.png",
                                          10, (int)(MyData.instance.SCREEN_HEIGHT -100.0f * MyData.instance.GLOBAL_GRAPHICS_SCALE));
        button.highlightedTouchOffsets = new UIEdgeOffsets(50);
        button.onTouchUpInside += 
            delegate(UIButton sender)
            {
                BackToMainMenuButtonPress();
            };

        button.autoRefreshPositionOnScaling = false;
        button.scale = new Vector3(MyData.instance.GLOBAL_GRAPHICS_SCALE, MyData.instance.GLOBAL_GRAPHICS_SCALE, 1.0f);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Only presses with y from 10% to 20% of the screen height count. With a height of
            // 1000, that means y between 100 and 200.
            if (Input.mousePosition.y > MyData.instance.SCREEN_HEIGHT * 0.2f)
                return;

            if (Input.mousePosition.y < MyData.instance.SCREEN_HEIGHT * 0.1f)
                return;

            if (isPurchaseInProgress == false)
            {
                // If subscriptions are unsupported, the flag stays false, so every later press
                // tries again. The analytics event is logged on each press while no purchase is
                // pending.
                if (Prime31.GoogleIAB.areSubscriptionsSupported())
                {
                    Prime31.GoogleIAB.purchaseProduct(MyData.instance.pKidsMode);
                    MyData.instance.ChangeGameObjectVisibility(purchaseIndicator, true);
                    isPurchaseInProgress = true;
                    (priceLabel.GetComponent("exSpriteFont") as exSpriteFont).text = LocalizationManager.instance.getString("ConnectToStore");
                }
                Prime31.FlurryAnalytics.logEvent("Get Kids Mode press", false);
            }

            // The sound and the punch animation play on every press in the band, even while a
            // purchase is pending.
            MyData.instance.PlaySoundEffect("buttonSFX");
            iTween.PunchScale(priceLabel, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 0.5f, "easeType", "liniar"));
        }
    }

    public void LoadKidsModeMainMenu()
    {
        // Sets the game mode before changeBalanceXML runs, then swaps in the kids-mode level and
        // money progress before the scene change.
        MyData.instance.sCurrentGameMode = MyData.GameMode.kKids;
        BalanceManager.instance.changeBalanceXML();
        MyData.instance.sCurrentLevel = MyData.instance.sKidsModeLevel;
        MyData.instance.sAllMoneyProgress = MyData.instance.sAllMoneyProgressKidsMode;

        PlayerPrefs.SetString("GameMode", "kKids");

        MyData.instance.replaceScene("MainScene");
    }

    /// <summary>
    /// Undoes the purchase state that Update set: it hides the indicator, allows a new attempt and
    /// restores the price text.
    /// </summary>
    public void PurchaseKidModeFailed()
    {
        MyData.instance.ChangeGameObjectVisibility(purchaseIndicator, false);
        isPurchaseInProgress = false;
        (priceLabel.GetComponent("exSpriteFont") as exSpriteFont).text = LocalizationManager.instance.getString("GetItNow") + " $4.99";
		MyData.instance.ChangeGameObjectVisibility(loadingIndicator, false);
    }

    void BackToMainMenuButtonPress()
    {
        MyData.instance.PlaySoundEffect("buttonSFX");
        MyData.instance.replaceScene("MainScene");
    }
}
