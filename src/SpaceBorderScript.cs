/*
 * Scatters 99 star prefab copies over this border's area at start. Each frame it then raises the
 * border to the camera's y whenever the camera is higher, so the border follows the camera up but
 * never moves down.
 */
using UnityEngine;

public class SpaceBorderScript : MonoBehaviour {

	private Transform mainCameraTransform;

	void Start () {
		mainCameraTransform = GameObject.Find("Main_Camera").transform;
		float screenHeight = gameObject.GetComponent<exSpriteBorder>().height;

		// i runs from 1 to 99. Each star's z is this object's z minus i, so every star sits at its
		// own depth.
		for (int i = 1; i < 100; ++i){
			GameObject star = Instantiate(Resources.Load("Prefabs/star_prefab")) as GameObject;

			star.transform.position = new Vector3(
				gameObject.transform.position.x + Random.Range(
					-MyData.instance.SCREEN_WIDTH*0.65f/MyData.instance.GLOBAL_GRAPHICS_SCALE, 
					MyData.instance.SCREEN_WIDTH*0.65f/MyData.instance.GLOBAL_GRAPHICS_SCALE), 
				gameObject.transform.position.y + Random.Range(-screenHeight/2f, screenHeight/2f),
				gameObject.transform.position.z - i
				);
		}
	}
	
	void Update () {
		if (mainCameraTransform.position.y > transform.position.y){
			transform.position = new Vector3(transform.position.x, 
			                                 mainCameraTransform.position.y,
			                                 transform.position.z);
		}
	}
}
