/*
 * Fades a flame sprite's alpha each frame in steps of 20. FadeIn climbs from 0 and stops at 240;
 * FadeOut falls from 255 and stops at 15; the alpha holds there until the next call.
 */
using UnityEngine;

public class FlameScript : MonoBehaviour
{
	/// <summary>
	/// true fades the sprite out and false fades it in.
	/// </summary>
	private bool FadeFlag = true;
	private int currentAlpha = 255;
	private int step = 20;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (FadeFlag == false)
		{
			if (currentAlpha + step < 255)
			{
				currentAlpha += step;
				gameObject.GetComponent<exSprite>().color = new Color32(255, 255, 255, (byte) currentAlpha);
			}
		}

		if (FadeFlag == true)
		{
			if (currentAlpha - step > 0)
			{
				currentAlpha -= step;
				gameObject.GetComponent<exSprite>().color = new Color32(255, 255, 255, (byte) currentAlpha);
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
