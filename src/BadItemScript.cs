/*
 * A falling hazard that picks one of three kinds at random on start and falls with a speed that
 * grows every frame, faster while the save-me dialog is up. What happens next depends on
 * collisions with the object named burger_main_part. A hit from above within a horizontal window
 * set by the kind damages the player through MyData and is absorbed by the burger. A fish or bug
 * that touches the burger outside that window becomes a missed-part object instead. The Enemy
 * object also removes fish and bugs, and any item is destroyed once it falls a screen height below
 * the camera.
 */
using UnityEngine;

public class BadItemScript : MonoBehaviour {
		
	
	public float speed;
	public GameObject missedPart;
	
	int type;
	string currentFrameName;
	
	float torque = 1;
	float boostTorque = 35;
	
	GameObject mainCamera;
	
	void Start () {
		mainCamera = GameObject.Find("Main_Camera");
		
		// The integer overload of Random.Range excludes its upper bound, so type is 0, 1 or 2 and
		// the default case is not reached from here.
		type = Random.Range(0, 3);
		switch (type) {
			case 0:
				//bad bug
				currentFrameName = "bad_bug";
				break;
			case 1:
				//bad fish
				currentFrameName = "bad_fish";
				break;
			case 2:
				//bad cat
				currentFrameName = "bad_cat";
				MonoSingleton<MyData>.instance.PlaySoundEffect("catFallSFX");
				break;
			default:
				currentFrameName = "bad_fish";
				break;
		}
		
		(GetComponent("exSpriteAnimation") as exSpriteAnimation).Play(currentFrameName);
	}
	
	void Update () {
		if (gameObject) {
		
			if (MonoSingleton<MyData>.instance.sIsSaveMeDialogShow) {
				// Speed grows by a fixed step each frame, not each second: with torque 1, after 60
				// frames it is the inspector value plus 60, and each frame adds 35 while the
				// dialog shows.
				speed += boostTorque;
			} else {
				speed += torque;
			}
			
			transform.Translate(Vector3.down * Time.deltaTime * (speed));
			
			// Removes the item once it is more than SCREEN_HEIGHT below the camera's y.
			if (transform.position.y < (mainCamera.transform.position.y - MonoSingleton<MyData>.instance.SCREEN_HEIGHT)) {
				Destroy(gameObject);
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		
		// After game over, collisions cause no damage, effects or destruction.
		if (MonoSingleton<MyData>.instance.sIsGameOver) {
			return;
		}
		
		// A cat only reacts to a hit from above within 100 units horizontally; any other touch
		// leaves it falling, with no miss effect and no Enemy handling.
		if (collision.gameObject.name == "burger_main_part" && currentFrameName == "bad_cat") {
					
			// The burger must be below the item, so a touch from the side or from below does not
			// count as a catch.
			if (collision.gameObject.transform.position.y < this.transform.position.y) {
			
				if (Mathf.Abs(collision.gameObject.transform.position.x - transform.position.x) < 100) {
					
					//damage by bad items
					MonoSingleton<MyData>.instance.GetDamage(3, 0.35f);
					
					MonoSingleton<MyData>.instance.PlaySoundEffect("getWrongPartSFX");
					
					collision.gameObject.GetComponent<BurgerMainPart>().PunchQueue();
					
					GameObject catPoof = Instantiate(Resources.Load("Prefabs/poof_effect_cat_prefab")) as GameObject;
					catPoof.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z+1);
					catPoof.transform.localScale = new Vector2(1.75f, 1.75f);
					(Instantiate(Resources.Load("Prefabs/poof_effect_prefab")) as GameObject).transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
										
					Destroy(gameObject);
				}
			}
		}
		
		// A fish is caught from above within 60 units horizontally; the return after a catch keeps
		// the miss code below from also running.
		if (collision.gameObject.name == "burger_main_part" && currentFrameName == "bad_fish") {
					
			if (collision.gameObject.transform.position.y < this.transform.position.y) {
			
				if (Mathf.Abs(collision.gameObject.transform.position.x - transform.position.x) < 60) {
					
					//damage by bad items and give relative new bad item
					MonoSingleton<MyData>.instance.GetDamage(1, 0.25f);
					
					MonoSingleton<MyData>.instance.PlaySoundEffect("getWrongPartSFX");
					
					collision.gameObject.GetComponent<BurgerMainPart>().GetNewPart("bad_fish_frames");
					
					Destroy(gameObject);
					return;
				} 
			} 
			
			// Reached when a fish touches the burger from below or 60 or more units to the side.
			MonoSingleton<MyData>.instance.PlaySoundEffect("missPartSFX");
			
			GameObject gameObjectMissedPart = Instantiate(missedPart) as GameObject;
			gameObjectMissedPart.transform.position = this.transform.position;
				
			float move;
			// move is -1 when the burger is left of the item and 1 otherwise, including equal x;
			// the missed part also inherits the speed accumulated so far.
			if (collision.gameObject.transform.position.x < this.gameObject.transform.position.x) {
				move = -1;
			} else {
				move = 1;
			}
			(gameObjectMissedPart.GetComponent("BurgerMissedPart") as BurgerMissedPart).SetCurrentFrameAndSpeed("bad_fish_queue_frame", speed, move);
			
			Destroy(gameObject);
			
		}
		
		// Same rules as the fish, with the bug's own damage values and frames.
		if (collision.gameObject.name == "burger_main_part" && currentFrameName == "bad_bug") {
			
			if (collision.gameObject.transform.position.y < this.transform.position.y) {
			
				if (Mathf.Abs(collision.gameObject.transform.position.x - transform.position.x) < 60) {
					
					//damage by bad items and give relative new bad item 
					MonoSingleton<MyData>.instance.GetDamage(1, 0.5f);
					
					MonoSingleton<MyData>.instance.PlaySoundEffect("getWrongPartSFX");
					
					collision.gameObject.GetComponent<BurgerMainPart>().GetNewPart("bad_bug_frames");
					
					Destroy(gameObject);
					return;
				}
			}
			
			MonoSingleton<MyData>.instance.PlaySoundEffect("missPartSFX");
			
			GameObject gameObjectMissedPart = Instantiate(missedPart) as GameObject;
			gameObjectMissedPart.transform.position = this.transform.position;
			
			float move;
			if (collision.gameObject.transform.position.x < this.gameObject.transform.position.x) {
				move = -1;
			} else {
				move = 1;
			}
			(gameObjectMissedPart.GetComponent("BurgerMissedPart") as BurgerMissedPart).SetCurrentFrameAndSpeed("bad_bug_miss_frame", speed, move);
			
			Destroy(gameObject);
		}
		
		// Cats are excluded here, so only fish and bugs are removed by the Enemy.
		if (collision.gameObject.name == "Enemy" && currentFrameName != "bad_cat") {
			MonoSingleton<MyData>.instance.PlaySoundEffect("enemyImpactSFX");
			collision.gameObject.GetComponent<EnemyScript>().SpawnPoofEffect(gameObject.transform.position);
			Destroy(gameObject);
		}
	}
}
