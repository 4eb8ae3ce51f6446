/*
 * Recycles a background star. Start and ResetStarSetting pick a random frame, tilt, light tint and
 * parallax divisor. Update moves the star up 1.1 screen heights once it falls more than 0.55
 * screen heights below the camera. Both heights are divided by the graphics scale, and ParalaxByX
 * handles x.
 */
using UnityEngine;

public class StarScript : MonoBehaviour {

	private Transform mainCameraTransform;

	void Start () {
		mainCameraTransform = GameObject.Find("Main_Camera").transform;
		gameObject.GetComponent<exSpriteAnimation>().SetFrame("StarSpriteAnimation",Random.Range(0,5));
		// Range(-180,180)/360 gives a tilt from −0.5 to just under 0.5 turns, applied at once
		// because the time is zero. Each reset adds to the rotation the star already has.
		iTween.RotateBy(gameObject, new Vector3(0f,0f,Random.Range(-180,180)/360f), 0);

		gameObject.GetComponent<exSprite>().color = new Color32((byte)Random.Range(200,255), 
		                                                        (byte)Random.Range(200,255), 
		                                                        (byte)Random.Range(200,255), 
		                                                        255);
		
		// A positive divisor of 30–59 makes stars shift the same way as the burger, unlike the
		// negative planet divisors.
		gameObject.GetComponent<ParalaxByX>().paralaxSpeed = Random.Range(30,60);
	}
	
	void Update () {
		// With a screen height of 1000 and scale 1, the reset fires once the star is 550 below the
		// camera and puts it 550 above.
		if ((gameObject.transform.position.y - mainCameraTransform.position.y) < -MyData.instance.SCREEN_HEIGHT * 0.55f/MyData.instance.GLOBAL_GRAPHICS_SCALE){
			ResetStarSetting();
		}
	}

	void ResetStarSetting(){
		gameObject.transform.position = new Vector3(
			gameObject.transform.position.x, 
			gameObject.transform.position.y + (MyData.instance.SCREEN_HEIGHT * 1.1f/MyData.instance.GLOBAL_GRAPHICS_SCALE),
			gameObject.transform.position.z
		);
		gameObject.GetComponent<exSpriteAnimation>().SetFrame("StarSpriteAnimation",Random.Range(0,5));
		iTween.RotateBy(gameObject, new Vector3(0f,0f,Random.Range(-180,180)/360f), 0);

		gameObject.GetComponent<exSprite>().color = new Color32((byte)Random.Range(200,255), 
		                                                      (byte)Random.Range(200,255), 
		                                                      (byte)Random.Range(200,255), 
		                                                      255);

		gameObject.GetComponent<ParalaxByX>().paralaxSpeed = Random.Range(30,60);
	}
}
