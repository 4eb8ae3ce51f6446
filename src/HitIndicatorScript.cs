/*
 * Tints a border sprite to show a hit. FadeIn darkens it in black steps of 25, from 0 up to 150.
 * FadeOut starts from 255 and steps down by 25 to 5. The sprite starts at alpha 0 while fading
 * out, so nothing shows until FadeIn is called.
 */
using UnityEngine;

public class HitIndicatorScript : MonoBehaviour
{
	private bool FadeFlag = true;
	private int currentAlpha = 0;
	private int step = 25;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (FadeFlag == false)
		{
			if (currentAlpha + step < 175)
			{
				currentAlpha += step;
				gameObject.GetComponent<exSpriteBorder>().color = new Color32(0, 0, 0, (byte) currentAlpha);
			}
		}
		
		if (FadeFlag == true)
		{
			if (currentAlpha - step > 0)
			{
				currentAlpha -= step;
				gameObject.GetComponent<exSpriteBorder>().color = new Color32(255, 255, 255, (byte) currentAlpha);
			}
		}
	}

	public void FadeIn()
	{
		currentAlpha = 0;
		FadeFlag = false;
	}
	
	public void FadeOut()
	{
		currentAlpha = 255;
		FadeFlag = true;
	}
}
