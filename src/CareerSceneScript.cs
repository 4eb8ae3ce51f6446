using UnityEngine;
using System.Collections;
using System.IO;

public class CareerSceneScript : MonoBehaviour {

	private exSpriteFont positionLabel;
	private exSpriteFont wagesLabel;
	private exSpriteFont workTimeLabel;
	private exSpriteFont ordersLabel;
	private exSpriteFont bestBurgerLabel;
	private exSpriteFont highestBurgerLabel;
	private exSpriteFont statsLabel;

	
	//-------------------------------------------//
	//------------- UNITY FUNCTIONS -------------//
	//-------------------------------------------//

	void Start () {

		statsLabel = GameObject.Find("CareerLabel").GetComponent("exSpriteFont") as exSpriteFont;
		statsLabel.text = LocalizationManager.instance.getString("Stats");

		//Getting stats scene objs
		positionLabel = GameObject.Find("PositionLabel").GetComponent("exSpriteFont") as exSpriteFont;
		wagesLabel = GameObject.Find("WagesLabel").GetComponent("exSpriteFont") as exSpriteFont;
		workTimeLabel = GameObject.Find("WorkTimeLabel").GetComponent("exSpriteFont") as exSpriteFont;
		ordersLabel = GameObject.Find("OrdersLabel").GetComponent("exSpriteFont") as exSpriteFont;
		bestBurgerLabel = GameObject.Find("BestBurgerLabel").GetComponent("exSpriteFont") as exSpriteFont;
		highestBurgerLabel = GameObject.Find("HighestBurgerLabel").GetComponent("exSpriteFont") as exSpriteFont;

		//Getting saved data
		MyData.instance.sCareerOrders = PlayerPrefs.GetInt("sCareerOrders");
		MyData.instance.sCareerWages = PlayerPrefs.GetFloat("sCareerWages");
		MyData.instance.sCareerWorkTime = PlayerPrefs.GetInt("sCareerWorkTime");
		MyData.instance.sCareerHighestBurger = PlayerPrefs.GetFloat("sCareerHighestBurger");
		MyData.instance.sCareerBestBurger = PlayerPrefs.GetFloat("sCareerBestBurger");

		//Set Position by orders: the highest step the orders have reached
		string newPosition = "Beginner";
		int positionStep = 0;
		foreach (int step in new int[] {1, 25, 50, 75, 100, 125, 150, 200, 250, 300}){
			if (MyData.instance.sCareerOrders >= step){
				positionStep = step;
			}
		}

		switch (positionStep){
		case 1:
			newPosition = "Beginner";
			break;
		case 25:
			newPosition = "Junior";
			break;
		case 50:
			newPosition = "Novice";
			break;
		case 75:
			newPosition = "Apprentice";
			break;
		case 100:
			newPosition = "Intermediate";
			break;
		case 125:
			newPosition = "Senior";
			break;
		case 150:
			newPosition = "Expert";
			break;
		case 200:
			newPosition = "Master";
			break;
		case 250:
			newPosition = "Grand Master";
			break;
		case 300:
			newPosition = "Legend";
			break;
		default:
			Debug.Log("No such position");
			break;
		}

		positionLabel.text = LocalizationManager.instance.getString("Position") + "  -  " + 
			LocalizationManager.instance.getString(newPosition);
		wagesLabel.text = LocalizationManager.instance.getString("CareerWages") + "  -  $" + 
			MyData.instance.sCareerWages;
		workTimeLabel.text = LocalizationManager.instance.getString("CareerWorkTime") + "  -  " + 
			MyData.instance.SecondsToTimer(MyData.instance.sCareerWorkTime);
		ordersLabel.text = LocalizationManager.instance.getString("CareerOrders") + "  -  " + 
			MyData.instance.sCareerOrders;
		bestBurgerLabel.text = LocalizationManager.instance.getString("CareerBestBurger") + "  -  $" + 
			MyData.instance.sCareerBestBurger;
		highestBurgerLabel.text = LocalizationManager.instance.getString("CareerHighestBurger") + "  -  " + 
			MyData.instance.sCareerHighestBurger.ToString("F1") + "m";

		//Adding buttons
		UIButton backButton = UIButton.create("hb_back.png", "hb_back_down.png", 
		                                      10,(int)( MyData.instance.SCREEN_HEIGHT - 100f * MyData.instance.GLOBAL_GRAPHICS_SCALE));
		backButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
		backButton.onTouchUpInside += (sender) => {  BackToMainMenuButtonPress();};	
		backButton.autoRefreshPositionOnScaling = false;
		backButton.scale = new Vector3(MyData.instance.GLOBAL_GRAPHICS_SCALE,
		                               MyData.instance.GLOBAL_GRAPHICS_SCALE,1f);

		UIButton gpgsButton = UIButton.create("hb_google_pgs.png", "hb_google_pgs_down.png", 
		                                      (int)(MyData.instance.SCREEN_WIDTH/2f - 
		     180f * MyData.instance.GLOBAL_GRAPHICS_SCALE),
		                                      (int)(MyData.instance.SCREEN_HEIGHT/2f + 
		     230f * MyData.instance.GLOBAL_GRAPHICS_SCALE));
		gpgsButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
		gpgsButton.onTouchUpInside += (sender) => {  GameCenterButtonPress();};
		gpgsButton.autoRefreshPositionOnScaling = false;
		gpgsButton.scale = new Vector3(MyData.instance.GLOBAL_GRAPHICS_SCALE,
		                               MyData.instance.GLOBAL_GRAPHICS_SCALE,1f);

		string shareSpriteName = "hb_share_ios.png";
		string shareSpriteDownName = "hb_share_ios_down.png";

		#if UNITY_ANDROID
			shareSpriteName = "hb_share.png";
			shareSpriteDownName = "hb_share_down.png";
		#endif

		UIButton shareButton = UIButton.create(shareSpriteName, shareSpriteDownName, 
		                                       (int)(MyData.instance.SCREEN_WIDTH/2f +
		     60f * MyData.instance.GLOBAL_GRAPHICS_SCALE),
		                                       (int)(MyData.instance.SCREEN_HEIGHT/2f+
		     230f * MyData.instance.GLOBAL_GRAPHICS_SCALE));

		shareButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
		shareButton.onTouchUpInside += (sender) => {  ShareButtonPress();};
		shareButton.autoRefreshPositionOnScaling = false;
		shareButton.scale = new Vector3(MyData.instance.GLOBAL_GRAPHICS_SCALE,
		                                MyData.instance.GLOBAL_GRAPHICS_SCALE,1f);

	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){
			MyData.instance.PlaySoundEffect("buttonSFX");
			MyData.instance.replaceScene("MainScene");
		}
	}

	//--------------------------------------------------//
	//------------- ONBUTTON PRESS FUNCTIONS -----------//
	//--------------------------------------------------//

	void BackToMainMenuButtonPress(){
		MyData.instance.PlaySoundEffect("buttonSFX");
		MyData.instance.replaceScene("MainScene");
	}

	void ShareButtonPress(){
		MyData.instance.PlaySoundEffect("buttonSFX");

		Prime31.FlurryAnalytics.logEvent("Share in stats screen press",false);

		Application.CaptureScreenshot("Screenshot_01");
		StartCoroutine(sendShare());
	}

	 IEnumerator sendShare() {
		yield return new WaitForSeconds(1);
		string pathToImage = Path.Combine(Application.persistentDataPath, "Screenshot_01");

		NativeShareAndroid.ShareImageAndText(pathToImage, string.Empty, LocalizationManager.instance.getString("NativeShareText") + MyData.instance.iOSRateMeURL);
	}

	void GameCenterButtonPress(){
		MyData.instance.PlaySoundEffect("buttonSFX");

#if UNITY_ANDROID 
		if(PlayGameServices.isSignedIn()){
			PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID");
		}
		else{
			PlayGameServices.authenticate();
			PlayGameServices.getAllLeaderboardMetadata();
		}
#endif
		Prime31.FlurryAnalytics.logEvent("Google Play Game Services press",false);
	}
}
