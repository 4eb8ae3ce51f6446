/*
 * Sets the orthographic size so that one world unit spans GLOBAL_GRAPHICS_SCALE pixels; a height
 * of 960 with scale 2 gives 240.
 */
using UnityEngine;

public class CameraSettingScript : MonoBehaviour
{
	void Start ()
	{
		gameObject.GetComponent<Camera>().orthographicSize = (MonoSingleton<MyData>.instance.SCREEN_HEIGHT / 2f) / MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE;
	}

	void Update ()
	{
	
	}
}
