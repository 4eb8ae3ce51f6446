/*
 * Each frame, sets this object's x to its base x plus the x of burger_main_part divided by
 * paralaxSpeed, leaving y and z unchanged.
 */
using UnityEngine;

public class ParalaxByX : MonoBehaviour {

	public float xPos;
	/// <summary>
	/// This is a divisor: with 100, a burger x of 300 shifts the object by 3, and a negative value
	/// moves it the opposite way.
	/// </summary>
	public float paralaxSpeed = 100f;

	private GameObject mainBurgerPart;

	void Start () {
		mainBurgerPart = GameObject.Find("burger_main_part");
		xPos = gameObject.transform.position.x;
	}
	
	void Update () {
		gameObject.transform.position = new Vector3(xPos + mainBurgerPart.transform.position.x/paralaxSpeed, 
		                                            gameObject.transform.position.y, 
		                                            gameObject.transform.position.z);
	}
}
