/*
 * A sprite that falls straight down at twice speed units per second and spins once set up; it
 * destroys itself when it is more than one screen height below the camera.
 */
using UnityEngine;

public class BurgerMissedPart : MonoBehaviour
{
	public float speed = 10f;
	private GameObject mainCamera;

	// Use this for initialization
	void Start ()
	{
		mainCamera = GameObject.Find("Main_Camera");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (gameObject)
		{
			transform.position = new Vector3(transform.position.x, transform.position.y - speed * 2 * Time.deltaTime, transform.position.z);

			if (transform.position.y < mainCamera.transform.position.y - MonoSingleton<MyData>.instance.SCREEN_HEIGHT)
			{
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Sets the fall speed and the frame, then rotates the sprite around z by dir over 1.2 s.
	/// </summary>
	public void SetCurrentFrameAndSpeed(string currFrame, float passSpeed, float dir)
	{
		speed = passSpeed;
		(GetComponent("exSpriteAnimation") as exSpriteAnimation).Play(currFrame);

		iTween.RotateBy(gameObject, new Vector3(0,0,dir), 1.2f);
	}
}
