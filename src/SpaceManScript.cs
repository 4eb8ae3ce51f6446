/*
 * Spins a floating figure that sinks slowly once the camera is above the Moon object. When the
 * camera passes 0.65 screen heights (divided by graphics scale) above the figure, it moves two
 * screen heights up with a new x, parallax divisor and scale.
 */
using UnityEngine;

public class SpaceManScript : MonoBehaviour {

	private Transform  mainCameraTransform;
	private float speed;
	private float downSpeed;
	private GameObject theMoon;


	void Start () {
		mainCameraTransform = GameObject.Find("Main_Camera").transform;
		theMoon = GameObject.Find("Moon");
		// Integer Range excludes 25, so the sinking speed is 20–24 units per second.
		downSpeed = Random.Range(20,25);
		gameObject.GetComponent<ParalaxByX>().paralaxSpeed = Random.Range(-35,-25);
		// A full 360° turn repeated in an endless loop.
		iTween.RotateBy(gameObject, iTween.Hash("z", 360, "speed",1.5f,"looptype", "loop"));
	}

	void Update () {
		if (mainCameraTransform.position.y > theMoon.transform.position.y){
			gameObject.transform.position = new Vector3(gameObject.transform.position.x, 
			                                            gameObject.transform.position.y - Time.deltaTime * downSpeed,
			                                            gameObject.transform.position.z);
		}

		if (mainCameraTransform.position.y > transform.position.y + MyData.instance.SCREEN_HEIGHT*0.65f/MyData.instance.GLOBAL_GRAPHICS_SCALE){
			float xPos = Random.Range(
				-MyData.instance.SCREEN_WIDTH*0.45f, 
				MyData.instance.SCREEN_WIDTH*0.45f);
		
			// Only xPos sets the horizontal place, because ParalaxByX overwrites transform x each
			// frame.
			gameObject.GetComponent<ParalaxByX>().xPos = xPos;
			gameObject.transform.position = new Vector3(
				gameObject.transform.position.x, 
				gameObject.transform.position.y + MyData.instance.SCREEN_HEIGHT*2f,
				gameObject.transform.position.z
				);
			
			gameObject.GetComponent<ParalaxByX>().paralaxSpeed = Random.Range(-25,-15);
			// Range(8,11) gives 8, 9 or 10, so the scale is 0.8, 0.9 or 1.0.
			float scale = (float)Random.Range(8,11)/10f;
			gameObject.transform.localScale = new Vector3(scale,scale,1);
		}
	}

}
