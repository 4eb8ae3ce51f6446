/*
 * Runs a paged help screen of five pages that starts on page 3 and returns to the settings menu
 * from the back button or Escape. Start reads the localized page strings, finds the scene objects
 * by name, hides the previous/next labels and page indicator, adds the back button and then calls
 * ChangePage. ChangePage reads currentPage and moveDirection to set the indicator and screenshot
 * frames, gray the arrow at either end, slide the clipping mask in and set the help text.
 * ChangePage relies on the object fields that Start fills, so it must not run before Start.
 */
using UnityEngine;

public class HelpSceneScript : MonoBehaviour {

	private GameObject pagesIndicator;
	private GameObject prevButton;
	private GameObject nextButton;
	private GameObject helpText;
	private GameObject clipingMask;
	private GameObject screenshots;

	/// <summary>
	/// Pages run from 1 to 5, and ChangePage shows page n as animation frame n-1, so this starting
	/// value shows frame 2.
	/// </summary>
	private int currentPage = 3;
	/// <summary>
	/// ChangePage reads this value: "right" slides the mask in from the left edge and "left" slides
	/// it in from the right edge. Any other value, such as this initial "none", shows the page in
	/// place.
	/// </summary>
	private string moveDirection = "none";

	private string page_1;
	private string page_2;
	private string page_3;
	private string page_4;
	private string page_5;

	void Start () {

		//Set Vars
		page_3 = LocalizationManager.instance.getString("HelpPage3");
		page_2 = LocalizationManager.instance.getString("HelpPage3");
		page_1 = LocalizationManager.instance.getString("HelpPage3");
		page_4 = LocalizationManager.instance.getString("HelpPage3");
		page_5 = LocalizationManager.instance.getString("HelpPage3");

		//Set all game object
		MyData.instance.sCurrentSceneName = "Help Scene";
		// The lookups go by object name, so a renamed scene object leaves its field null, and the
		// first use of that field in Start or ChangePage throws.
		prevButton = GameObject.Find("PreviousLabel");
		nextButton = GameObject.Find("NextLabel");
		helpText = GameObject.Find("HelpText");
		clipingMask = GameObject.Find("ClipingMask");
		screenshots = GameObject.Find("Screenshots");
		pagesIndicator = GameObject.Find("Pages");
		
		//Set first page settings
		prevButton.renderer.enabled = false;
		nextButton.renderer.enabled = false;
		pagesIndicator.renderer.enabled = false;

		//Adding buttons
		UIButton backButton = UIButton.create("hb_back.png", "hb_back_down.png", 
		                                      10,(int)( MyData.instance.SCREEN_HEIGHT - 100f * MyData.instance.GLOBAL_GRAPHICS_SCALE));
		backButton.highlightedTouchOffsets = new UIEdgeOffsets(50);
		backButton.onTouchUpInside += (sender) => {  BackToMainMenuButtonPress();};
		backButton.autoRefreshPositionOnScaling = false;	
		backButton.scale = new Vector3(MyData.instance.GLOBAL_GRAPHICS_SCALE,
		                               MyData.instance.GLOBAL_GRAPHICS_SCALE,1f);

			
		// Runs once here while moveDirection is still "none", so the first page appears without
		// sliding.
		ChangePage();
	}
	
	void Update () {
		// Escape, which Unity also reports for the Android back key, leads to the same scene as
		// the back button.
		if (Input.GetKeyDown(KeyCode.Escape)){
			MyData.instance.PlaySoundEffect("buttonSFX");
			MyData.instance.replaceScene("SettingMenuScene");
		}
	}

	//---------------------------------------//
	//-------------Help pressed -------------//
	//---------------------------------------//

	void BackToMainMenuButtonPress(){
		MyData.instance.PlaySoundEffect("buttonSFX");
		MyData.instance.replaceScene("SettingMenuScene");
	}
	void FeedbackButtonPress(){
		MyData.instance.PlaySoundEffect("buttonSFX");

		// The mail body starts with blank lines, followed by a block with the device model, the OS
		// version and a fixed app version string.
		Prime31.EtceteraAndroid.showEmailComposer(MyData.instance.feedbackAdress, 
			MyData.instance.feedbackSubject,
			"\n\n\n\n\n\n===== Please don't remove this! =====\nDevice: " 
			+ SystemInfo.deviceModel 
			+ "\nOS version: " + SystemInfo.operatingSystem 
			+ "\nApp version: " + "1.6" 
				+ " \n==============================",false);
	}

	/// <summary>
	/// Only plays the button sound; nothing else happens here.
	/// </summary>
	void RestorePurchaseButtonPress(){
		MyData.instance.PlaySoundEffect("buttonSFX");

	}
	//----------------------------------------------//
	//------------- NEXT AND PREVIOUS BUTTONS ------//
	//----------------------------------------------//
	
	void ChangePage(){
		// This method only turns the end arrows gray; nothing in it puts the normal color back
		// when the page moves off 1 or 5.
		if (currentPage == 1){
			prevButton.GetComponent<exSpriteFont> ().topColor = Color.gray;
			prevButton.GetComponent<exSpriteFont>().botColor = Color.gray;
		}
		if (currentPage == 5){
			nextButton.GetComponent<exSpriteFont> ().topColor = Color.gray;
			nextButton.GetComponent<exSpriteFont>().botColor = Color.gray;
		}

		// Both sprite animations count frames from 0, hence currentPage-1.
		pagesIndicator.GetComponent<exSpriteAnimation>().SetFrame("pages_frames",currentPage-1);

		screenshots.GetComponent<exSpriteAnimation>().SetFrame("help_screenshots_frames", currentPage-1);

		if (moveDirection == "right"){
			// First moves the mask a full screen width to the left, then tweens it to x = 0 over
			// 0.45 s, so the new page enters from the left.
			clipingMask.transform.position = new Vector3(-Screen.width, 
			                                             clipingMask.transform.position.y, 
			                                             clipingMask.transform.position.z);
			iTween.MoveTo(clipingMask, iTween.Hash(
				"x", 0,
				"time", 0.45f,
				"easeType", "easeInSine"));
		}
		else if(moveDirection == "left"){
			clipingMask.transform.position = new Vector3(Screen.width, 
			                                             clipingMask.transform.position.y,
			                                             clipingMask.transform.position.z);
			iTween.MoveTo(clipingMask, iTween.Hash(
				"x", 0,
				"time", 0.45f,
				"easeType", "easeInSine"));
		}
		// Called by name 0.5 s later, just after the 0.45 s slide has ended.
		Invoke("DisabledAnimateFlag", 0.5f);

		switch(currentPage){
		case 1:
			helpText.GetComponent<exSpriteFont>().text = page_1;
			break;
		case 2:
			helpText.GetComponent<exSpriteFont>().text = page_2;
			break;
		case 3:
			helpText.GetComponent<exSpriteFont>().text = page_3;
			break;
		case 4:
			helpText.GetComponent<exSpriteFont>().text = page_4;
			break;
		case 5:
			helpText.GetComponent<exSpriteFont>().text = page_5;
			break;
		// A page outside 1 to 5 leaves the current text as it was.
		default:
			break;
		}
	}
}
