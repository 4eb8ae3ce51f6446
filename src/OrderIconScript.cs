/*
 * Shows an order counter icon in one of six fixed slots with its product count. At level end it
 * appends the unit price and, after a delay that grows with the slot number, passes the count and
 * price to MyData's money counter. UpdateLabelText must run before AnimateLevelComplete, because
 * it stores the slot, count and price that AnimateLevelComplete uses.
 */
using UnityEngine;

public class OrderIconScript : MonoBehaviour {

	public exSpriteFont iconCounter;

	private int currentPossition;
	private int currentProductsCount;
	private float currentSinglePrice;

	void Start () {
		iconCounter.text = string.Empty;
		// Parks the icon far off screen until UpdateLabelText moves it into a slot.
		transform.position = new Vector3(100000,10000,10000);
	}

	void Update () {
	}

	public void UpdateLabelText(int productCounter, int iconPosition, float partPrice){
		iconCounter.text = productCounter.ToString();
		currentPossition = iconPosition;
		currentProductsCount = productCounter;
		currentSinglePrice = partPrice;

		// Slots 1–3 form a left column and slots 4–6 a right column, each ordered top to bottom.
		// Any other value leaves the icon where it is.
		switch (iconPosition){
			case 1:
				transform.position = new Vector3(-180f,105f,-500f);
				break;
			case 2:
				transform.position = new Vector3(-180f,35f,-500f);
				break;
			case 3:
				transform.position = new Vector3(-180f,-25f,-500f);
				break;
			case 4:
				transform.position = new Vector3(50f,105f,-500f);
				break;
			case 5:
				transform.position = new Vector3(50f,35f,-500f);
				break;
			case 6:
				transform.position = new Vector3(50f,-25f,-500f);
				break;
			default:
				Debug.Log("Must have no that position");
				break;
		}

	}

	public void AnimateLevelComplete(){
		// An icon with no products shows no price and adds no money.
		if (currentProductsCount == 0){
			return;
		}
		iconCounter.text += "x" + currentSinglePrice.ToString("F2") + "$";
		// The delay is slot × 0.5 s, so slot 3 starts 1.5 s after the call. When the scale tween
		// ends, onComplete calls UpdateTotalMoney on this object.
		iTween.ScaleTo(this.gameObject, 
		               iTween.Hash(
			"x", 1f, 
			"y", 1f,
			"delay", currentPossition * 0.5f,
			"time",0.15f,
			"onComplete", "UpdateTotalMoney"));
	}
	private void UpdateTotalMoney(){
		MyData.instance.UpdateTotalMoneyCounter(currentProductsCount, currentSinglePrice);
	}
}
