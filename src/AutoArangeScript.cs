using UnityEngine;

public class AutoArangeScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Scales the designed screen position once at start, e.g. x 100 with scale 1.5 becomes
		// 150.
		gameObject.GetComponent<exScreenPosition>().x *= MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE;
		gameObject.GetComponent<exScreenPosition>().y *= MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
