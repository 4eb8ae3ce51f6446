/*
 * Recycles a background planet. Once the camera rises more than half a screen plus 100 above the
 * planet, it jumps 1.5 screen heights up and gets a new random x, tilt, tint, frame and parallax
 * divisor. ParalaxByX on the same object applies the new xPos and divisor every frame.
 */
using UnityEngine;

public class PlanetScript : MonoBehaviour {
	
	private Transform mainCameraTransform;

	void Start () {
		mainCameraTransform = GameObject.Find("Main_Camera").transform;

		// Integer Random.Range excludes its upper bound, so the frame is 0–3 and the divisor is
		// −35 to −26. Frame 3 instead gets 200, which barely moves it and moves it in the other
		// direction.
		int randPlanetType = Random.Range(0,4);
		gameObject.GetComponent<exSpriteAnimation>().SetFrame("PlanetSpriteAnimation",randPlanetType);
		gameObject.GetComponent<ParalaxByX>().paralaxSpeed = Random.Range(-35,-25);
		if (randPlanetType == 3){
			gameObject.GetComponent<ParalaxByX>().paralaxSpeed = 200f;
		}
	}

	void Update () {
		if (mainCameraTransform.position.y > gameObject.transform.position.y 
		    + MyData.instance.SCREEN_HEIGHT/2f 
		    + 100)
		{
			ResetPlanetSetting();
		}
	}

	void ResetPlanetSetting(){
		// Only xPos sets the horizontal place, because ParalaxByX rewrites transform x every
		// frame.
		gameObject.GetComponent<ParalaxByX>().xPos = Random.Range(-MyData.instance.SCREEN_WIDTH/2f, MyData.instance.SCREEN_WIDTH/2f);
		gameObject.transform.position = new Vector3(
			gameObject.transform.position.x, 
			gameObject.transform.position.y + MyData.instance.SCREEN_HEIGHT*1.5f,
			gameObject.transform.position.z
		);
		// Zero time applies the random tilt at once. RotateBy counts whole turns, so the degrees
		// are divided by 360.
		iTween.RotateBy(gameObject, new Vector3(0f,0f,Random.Range(-10,25)/360f), 0);

		// Integer Range(200,255) gives channel values from 200 to 254, which keeps the tints
		// light.
		gameObject.GetComponent<exSprite>().color = new Color32((byte)Random.Range(200,255), 
		                                                        (byte)Random.Range(200,255), 
		                                                        (byte)Random.Range(200,255), 
		                                                        255);
		int randPlanetType = Random.Range(0,4);
		gameObject.GetComponent<exSpriteAnimation>().SetFrame("PlanetSpriteAnimation",randPlanetType);

		gameObject.GetComponent<ParalaxByX>().paralaxSpeed = Random.Range(-35,-25);
		if (randPlanetType == 3){
			gameObject.GetComponent<ParalaxByX>().paralaxSpeed = 200f;
		}
	}
}
