/*
 * Runs one flying enemy in an endless loop: ResetEnemy picks a side and a height near the camera
 * and tweens the enemy across the screen, and the tween's onComplete calls ResetEnemy again. While
 * no new order is accepted, while the save-me dialog is up or while the camera is near the space
 * border, it retries every 5 s instead of flying. Below that border the enemy is a bird and above
 * it an alien, and a delayed call plays the matching fly sound.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
	private float flySpeed = 10f;
	private Transform mainCameraTransform;
	private float spaceDistance = 0f;
	private bool isABirdEnemy;
	private bool isFlip = false;
	
	// Use this for initialization
	void Start ()
	{
		mainCameraTransform = GameObject.Find("Main_Camera").transform;
		// spaceDistance is the bottom edge of the space border: its center y minus half its
		// bounding height.
		spaceDistance = GameObject.Find("BlackSpaceBorder").GetComponent<exSpriteBorder>().transform.position.y - GameObject.Find("BlackSpaceBorder").GetComponent<exSpriteBorder>().boundingRect.height * 0.5f;

		isABirdEnemy = true;
		ResetEnemy();
	}

	void ResetEnemy()
	{
		gameObject.GetComponent<exSpriteAnimation>().Play("BirdSpriteAnimation");
		isABirdEnemy = true;
		// Frame Animation set bird

		if (MonoSingleton<MyData>.instance.sIsNewOrderAccept == false)
		{
			Invoke("ResetEnemy", 5f);
			return;
		}

		if (MonoSingleton<MyData>.instance.sIsSaveMeDialogShow == true)
		{
			Invoke("ResetEnemy", 5f);
			return;
		}
		
		// A camera in the band from a quarter screen below the border to a full screen above it
		// gets no enemy. So once past this check, the alien branch only runs when the camera is
		// more than a screen above the border.
		if (mainCameraTransform.transform.position.y > spaceDistance - MonoSingleton<MyData>.instance.SCREEN_HEIGHT * 0.25f)
		{
			if (mainCameraTransform.transform.position.y < (spaceDistance + MonoSingleton<MyData>.instance.SCREEN_HEIGHT *1))
			{
				Invoke("ResetEnemy", 5f);
				return;
			}
		}

		// bird or alien
		if (mainCameraTransform.transform.position.y > spaceDistance + MonoSingleton<MyData>.instance.SCREEN_HEIGHT * 0.5f)
		{
			gameObject.GetComponent<exSpriteAnimation>().Play("AlienSpriteAnimation"); // set ufo :)	
			isABirdEnemy = false;
		}
		
		// A float between 0.3 and 0.5 screen heights divided by scale, above the camera; a height
		// of 960 with scale 2 gives 144 to 240. The int cast applies only to SCREEN_HEIGHT.
		float cameraDeathlinePointY = Random.Range((int) MonoSingleton<MyData>.instance.SCREEN_HEIGHT * 0.3f / MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 
		                                           (int) MonoSingleton<MyData>.instance.SCREEN_HEIGHT * 0.5f / MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE);

		// The side is 0 or 1, and the flight takes 15 to 19 s, since the int overload excludes its
		// upper bound.
		int tmpRandom = Random.Range(0, 2);
		flySpeed = Random.Range(15, 20);

		// Undoes the last flight's flip, so each flight starts from the unflipped sprite.
		if (isFlip)
		{
			gameObject.GetComponent<exSprite>().HFlip();
			isFlip = false;
		}

		Invoke("PlayEnemySFXAfterDelay", 0.5f); // Fly sound with 0.5 delay

		switch (tmpRandom)
		{
			case 0:
			{
				// Right-to-left flights flip the sprite. The end y is the camera's y plus 0.15
				// screen heights, read once at the start and not divided by scale.
				gameObject.GetComponent<exSprite>().HFlip();
				isFlip = true;

				gameObject.transform.position = new Vector3(MonoSingleton<MyData>.instance.SCREEN_WIDTH * 1.25f / MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 
				                                            mainCameraTransform.position.y + cameraDeathlinePointY, transform.position.z);
				
				iTween.MoveTo(gameObject, iTween.Hash("x", -MonoSingleton<MyData>.instance.SCREEN_WIDTH * 1.25f / MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 
				                                      "y", mainCameraTransform.position.y + MonoSingleton<MyData>.instance.SCREEN_HEIGHT * 0.15f, 
				                                      "time", flySpeed, "onComplete", "ResetEnemy"));
				break;
			}
			case 1:
			{
				gameObject.transform.position = new Vector3(-MonoSingleton<MyData>.instance.SCREEN_WIDTH * 1.25f / MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 
				                                            mainCameraTransform.position.y + cameraDeathlinePointY, transform.position.z);
			
				iTween.MoveTo(gameObject, iTween.Hash("x", MonoSingleton<MyData>.instance.SCREEN_WIDTH * 1.25f / MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 
				                                      "y", mainCameraTransform.position.y + MonoSingleton<MyData>.instance.SCREEN_HEIGHT * 0.15f, 
				                                      "time", flySpeed, 
				                                      "onComplete", "ResetEnemy"));
				break;
			}
		}
	}

	void PlayEnemySFXAfterDelay()
	{
		if (isABirdEnemy == true)
		{
			MonoSingleton<MyData>.instance.PlaySoundEffect("seagullFlySFX");
		}
		else
		{
			MonoSingleton<MyData>.instance.PlaySoundEffect("ufoFlySFX");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void SpawnPoofEffect(Vector3 spawnPoint)
	{
		GameObject effectPoof 	= Instantiate(Resources.Load("Prefabs/poof_effect_prefab")) as GameObject;
		// The poof goes at the given x and y, at the enemy's z minus 1.
		effectPoof.transform.position = new Vector3(spawnPoint.x, spawnPoint.y, gameObject.transform.position.z - 1);
	}
}
