/*
 * Destroys its object once the camera is more than 1.5 screen heights, divided by the graphics
 * scale, above it.
 */
using UnityEngine;

public class RemoveAfterOutOffScreenScript : MonoBehaviour {

	private GameObject mainCamera;

	void Start () {
		mainCamera = GameObject.Find("Main_Camera");
	}
	
	void Update () {
		if (mainCamera.transform.position.y > 
		    gameObject.transform.position.y + MyData.instance.SCREEN_HEIGHT * 1.5f/MyData.instance.GLOBAL_GRAPHICS_SCALE){
		    Destroy(gameObject);
		}
	}
}
