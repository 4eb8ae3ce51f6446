/*
 * An ingredient that picks one of eight kinds at random, takes its animation name from MyData, and
 * falls with a speed that grows every frame, like the hazards. A landing on burger_main_part from
 * above, within 50 units horizontally and before game over, scores the part through MyData. It
 * then either stacks the part on the burger or, for the chili, boosts the burger. Any other touch
 * on the burger, or a hit on the Enemy object, spawns a missed-part object instead. The item is
 * destroyed after each of these collisions and once it falls a screen height below the camera.
 */
using UnityEngine;

public class BurgerDropPart : MonoBehaviour {
	
															
	public float speed;
	public GameObject missedPart; 
	
	int type;
	string currentFrameName;
	
	float torque = 1;
	float boostTorque = 35;
		
	GameObject mainCamera;
		
	// Use this for initialization
	void Start () {		
		mainCamera = GameObject.Find("Main_Camera");
		
		// The integer overload of Random.Range excludes 8, giving kinds 0 to 7.
		type = Random.Range(0, 8);
		
		currentFrameName = MonoSingleton<MyData>.instance.GetBurgerFrameNameByNumber(type);
		
		(GetComponent("exSpriteAnimation") as exSpriteAnimation).Play(currentFrameName);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (gameObject) {
		
			if (MonoSingleton<MyData>.instance.sIsSaveMeDialogShow) {
				speed += boostTorque;
			} else {
				speed += torque;
			}
			
			transform.Translate(Vector3.down * Time.deltaTime * (speed));
			
			if (transform.position.y < (mainCamera.transform.position.y - MonoSingleton<MyData>.instance.SCREEN_HEIGHT)) {
				Destroy(gameObject);
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) {
	
		if (collision.gameObject.name == "burger_main_part") {
			if (collision.gameObject.transform.position.y < this.transform.position.y) {
			
				// Both the 50-unit window and a running game are required, so after game over a
				// touch falls through to the miss branch.
				if (Mathf.Abs(collision.gameObject.transform.position.x - transform.position.x) < 50 && 
					!MonoSingleton<MyData>.instance.sIsGameOver) {
					
					//drop the item you want to get, update you score
					if (currentFrameName == "chili_frame_animate") {
						// The chili boosts the burger and scores, but is not added as a visible
						// layer.
						collision.gameObject.GetComponent<BurgerMainPart>().BoostBurgerWithDistance();
						MonoSingleton<MyData>.instance.PlaySoundEffect("redHodChillySFX");
						MonoSingleton<MyData>.instance.GetPartOfKind(currentFrameName);
					} else {
						MonoSingleton<MyData>.instance.GetPartOfKind(currentFrameName);
					//get the item for display
						collision.gameObject.GetComponent<BurgerMainPart>().GetNewPart(currentFrameName);
					}
					
					Destroy(gameObject);
					return;
				}
			}
			
			// the drop missed the main part
			MonoSingleton<MyData>.instance.PlaySoundEffect("missPartSFX");
			GameObject gameObjectMissedPart = Instantiate(missedPart) as GameObject;
			gameObjectMissedPart.transform.position = this.transform.position;
			
			float move;
			if (collision.gameObject.transform.position.x < this.gameObject.transform.position.x) {
				move = -1;
			} else {
				move = 1;
			}
			
			// The missed-part object gets the static chili frame name instead of the animated one.
			if (currentFrameName == "chili_frame_animate") {
				currentFrameName = "chili_frame";
			} 
			
			(gameObjectMissedPart.GetComponent("BurgerMissedPart") as BurgerMissedPart).SetCurrentFrameAndSpeed(currentFrameName, speed, move);
			Destroy(gameObject);
		} else if (collision.gameObject.name == "Enemy") {
			MonoSingleton<MyData>.instance.PlaySoundEffect("enemyImpactSFX");
			
			GameObject gameObjectMissedPart = Instantiate(missedPart) as GameObject;
			gameObjectMissedPart.transform.position = this.transform.position;
			
			float move;
			if (collision.gameObject.transform.position.x < this.gameObject.transform.position.x) {
				move = -1;
			} else {
				move = 1;
			}
			
			if (currentFrameName == "chili_frame_animate") {
				currentFrameName = "chili_frame";
			} 
			
			
			// Also plays the Enemy's poof effect at the item's position, after the missed part has
			// been placed.
			collision.gameObject.GetComponent<EnemyScript>().SpawnPoofEffect(gameObject.transform.position);
			
			(gameObjectMissedPart.GetComponent("BurgerMissedPart") as BurgerMissedPart).SetCurrentFrameAndSpeed(currentFrameName, speed, move);
			
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Reloads InGameScene through AutoFade with a black fade.
	/// </summary>
	void GameOver() {
		AutoFade.LoadLevel ("InGameScene", 0.5f, 0.5f, Color.black); 
	}
}
