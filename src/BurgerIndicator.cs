/*
 * Shows one recipe-goal icon. SetCurrentIndicatorAndStartCount sets the icon's animation and
 * starting count and hides its check mark. UpdateScore later shows the remaining goal from MyData
 * for the ingredient chosen by iconTag. When that goal reaches zero, the count is hidden, the
 * check is shown and the icon turns grey.
 */
using UnityEngine;

public class BurgerIndicator : MonoBehaviour {
	
	public int iconTag;
	public exSpriteFont currentLabel;
	public exSprite currentCheck;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Hides the check, but does not touch the label renderer or sprite color that UpdateScore
	/// changes.
	/// </summary>
	public void SetCurrentIndicatorAndStartCount(string frameName, int startCount) {
		
		(GetComponent("exSpriteAnimation") as exSpriteAnimation).Play(frameName);
		// Joining with the empty string turns the int into its text, so 3 becomes "3".
		currentLabel.text = string.Empty + startCount;
		currentCheck.GetComponent<MeshRenderer>().enabled = false;
	}
	
	public void UpdateScore() {
	
		// Tags 1 to 6 select burgers, cheeses, cucumber, green salad, onion and tomato; 0 only
		// logs, and any other value does nothing.
		switch (iconTag) {
		case 0:
			Debug.Log("NO such tag");
			break;
		case 1:
			currentLabel.text = string.Empty + MonoSingleton<MyData>.instance.sCurrentBurgersGoal;
			// Completion needs exactly zero; any other count, including a negative one, keeps the
			// label shown.
			if (MonoSingleton<MyData>.instance.sCurrentBurgersGoal == 0) {
				currentCheck.GetComponent<MeshRenderer>().enabled = true;
				currentLabel.GetComponent<MeshRenderer>().enabled = false;
				
				(GetComponent("exSprite") as exSprite).color = Color.gray;
			}
			break;
		case 2:
			currentLabel.text = string.Empty + MonoSingleton<MyData>.instance.sCurrentCheesesGoal;
			if (MonoSingleton<MyData>.instance.sCurrentCheesesGoal == 0) {
				currentCheck.GetComponent<MeshRenderer>().enabled = true;
				currentLabel.GetComponent<MeshRenderer>().enabled = false;
				
				(GetComponent("exSprite") as exSprite).color = Color.gray;
			}
			break;
		case 3:
			
			currentLabel.text = string.Empty + MonoSingleton<MyData>.instance.sCurrentCucumberGoal;
			if (MonoSingleton<MyData>.instance.sCurrentCucumberGoal == 0) {
				currentCheck.GetComponent<MeshRenderer>().enabled = true;
				currentLabel.GetComponent<MeshRenderer>().enabled = false;
				
				(GetComponent("exSprite") as exSprite).color = Color.gray;
			}
			break;
		case 4:
			currentLabel.text = string.Empty + MonoSingleton<MyData>.instance.sCurrentGreenSaladGoal;
			if (MonoSingleton<MyData>.instance.sCurrentGreenSaladGoal == 0) {
				currentCheck.GetComponent<MeshRenderer>().enabled = true;
				currentLabel.GetComponent<MeshRenderer>().enabled = false;
				
				(GetComponent("exSprite") as exSprite).color = Color.gray;
			}
			break;
		case 5:
			currentLabel.text = string.Empty + MonoSingleton<MyData>.instance.sCurrentOnionGoal;
			if (MonoSingleton<MyData>.instance.sCurrentOnionGoal == 0) {
				currentCheck.GetComponent<MeshRenderer>().enabled = true;
				currentLabel.GetComponent<MeshRenderer>().enabled = false;
				
				(GetComponent("exSprite") as exSprite).color = Color.gray;
			}
			break;
		case 6:
			currentLabel.text = string.Empty + MonoSingleton<MyData>.instance.sCurrentTomatoGoal;
			if (MonoSingleton<MyData>.instance.sCurrentTomatoGoal == 0) {
				currentCheck.GetComponent<MeshRenderer>().enabled = true;
				currentLabel.GetComponent<MeshRenderer>().enabled = false;
				
				(GetComponent("exSprite") as exSprite).color = Color.gray;
			}
			break;
		default:
			break;
		}
	}
}
