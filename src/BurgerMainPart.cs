/*
 * Drives the player's burger. After the opening fly-up tween ends, GameStart sets isGameStart and
 * starts both spawners, and from then on Update steers the burger sideways by touch or tilt and
 * walks the camera upward. GetNewPart pushes the current top into a new queue part, moves every
 * queue part down a row and plays the caught type on this object, while RemoveTopOfTheBurger
 * undoes one top bread. The row count lives in the shared MyData singleton and is reset to 1 in
 * Start; both the steering smoothing and the spawner boosts read it. BoostBurgerWithDistance and
 * its tween callbacks show, fade and hide the flames.
 */
using UnityEngine;

public class BurgerMainPart : MonoBehaviour
{
	private exSpriteAnimation currentObjectAnimation;

	/// <summary>
	/// After an order the burger rises 320 units over FLY_SPEED seconds, which is a duration, not a
	/// speed.
	/// </summary>
	private const float FLY_DISTANCE = 320f;
	private const float FLY_SPEED = 1.25f;
	private const float CAMERA_FOLLOW_STEP = 100f;
	private const float SMOOTH_STEP = 100f;
	/// <summary>
	/// BOOST_SPEED is also a tween time in seconds; the burger and the camera both travel the full
	/// 1250 units in it.
	/// </summary>
	private const float BOOST_DISTANCE = 1250f;
	private const float BOOST_SPEED = 1.25f;

	private GameObject mainCamera;
	private GameObject spawner;
	public float speed = 0f;

	private bool isGameStart = false;
	private GameObject flamesGameObject;
	private GameObject qLayer;
	private Vector3 burgerPos = Vector3.zero;

	/// <summary>
	/// currentType is the sprite now shown on this object, and previosType is one step back, the
	/// only history RemoveTopOfTheBurger can restore.
	/// </summary>
	private string currentType = "bread_bottom_frame";
	private string previosType = "bread_bottom_frame";

	/// <summary>
	/// Every 100th row, GetNewPart calls BoostSpawning on the spawner.
	/// </summary>
	private int boostStep = 100;

	/// <summary>
	/// Tilt step in units per frame; Start multiplies it by sTiltCoef + 0.5 when the coefficient is
	/// positive, so a coefficient of 1 gives 15.
	/// </summary>
	private float speedAcc 	= 10.0f;
	private float movex 	= 0f;
	private float iPx 		= 0f; // phone acceleration on X
	/// <summary>
	/// Sideways acceleration whose absolute value is at or below this is ignored.
	/// </summary>
	private float moveThreshold = 0.135f;



	void Start ()
	{
		if (!mainCamera)
		{
			mainCamera = GameObject.Find("Main_Camera");
		}

		flamesGameObject = GameObject.Find("Flames");
		spawner = GameObject.Find("Spawner");
		qLayer = GameObject.Find("QueueLayer");

		// Flames start hidden, and only BoostBurgerWithDistance shows them.
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(flamesGameObject, false);

		MonoSingleton<MyData>.instance.sCurrentBurgerRows = 1;
		// The touch target starts at screen center, so until a touch arrives the lerp pulls the
		// burger toward world x = 0.
		burgerPos = new Vector3(MonoSingleton<MyData>.instance.SCREEN_WIDTH * 0.5f, 1, 1);

		if (MonoSingleton<MyData>.instance.sTiltCoef > 0)
		{
			speedAcc *= (MonoSingleton<MyData>.instance.sTiltCoef + 0.5f);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isGameStart == false)
			return;

		// The divisor is the row count capped at 45, so the lerp factor is dt*100/rows: 1 row
		// gives 100*dt and follows almost at once, while 45 rows give about 2.2*dt, so a tall
		// burger follows slowly.
		int speedConst = 45;
		if (MonoSingleton<MyData>.instance.sCurrentBurgerRows < 45)
		{
			speedConst = MonoSingleton<MyData>.instance.sCurrentBurgerRows;
		}
			
		if (MonoSingleton<MyData>.instance.sIsTouchControl == true)
		{
			// While the pause menu is open, touch input is ignored and the camera does not follow.
			if (MonoSingleton<MyData>.instance.sIsPauseMenuShow == true)
				return;

			foreach(Touch obj in Input.touches)
			{
				if (obj.phase == TouchPhase.Began)
				{
					// If the pointer position lies in the bottom-right square of 64 scaled pixels
					// when a touch begins, Update returns at once, so this frame neither moves the
					// target nor the camera.
					if (Input.mousePosition.x > ((float) MonoSingleton<MyData>.instance.SCREEN_WIDTH - 64 * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE))
					{
						if (Input.mousePosition.y < 64 * MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE)
						{
							return;
						}
					}

					// The target always comes from the first touch, whichever touch entered this
					// branch.
					burgerPos = Input.GetTouch(0).position;
				}
				
				if (obj.phase == TouchPhase.Moved)
				{
					burgerPos = Input.GetTouch(0).position;
				}
			}
			
			// Screen x becomes world x measured from screen center: with width 640 and scale 2, a
			// touch at 480 gives (480 - 320) / 2 = 80. Only x changes.
			transform.position = Vector3.Lerp(transform.position, new Vector3((burgerPos.x - MonoSingleton<MyData>.instance.SCREEN_WIDTH * 0.5f) / MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE, 
			                                                                  transform.position.y, transform.position.z), 
			                                  Time.deltaTime * (SMOOTH_STEP / speedConst));
		}
		else
		{
			movex = 0f;
			iPx = Input.acceleration.x;
			// Tilt gives a fixed step in the direction of its sign, not a step proportional to how
			// far the phone tilts.
			if (Mathf.Abs(iPx) > moveThreshold)
			{
				movex = Mathf.Sign(iPx) * speedAcc;
				// The step is applied only if the new x stays strictly inside
				// ±SCREEN_WIDTH/2/scale, and never while timeScale is 0.
				if ((transform.position.x + movex) > -((float) MonoSingleton<MyData>.instance.SCREEN_WIDTH / 2f / MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE))
				{
					if ((transform.position.x + movex) < ((float) MonoSingleton<MyData>.instance.SCREEN_WIDTH / 2f / MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE))
					{
						if ((Mathf.Abs(movex) > 1f) && (Time.timeScale != 0))
						{
							transform.Translate(movex, 0f, 0f);
						}
					}
				}
			}
		}
		
		// The camera climbs one unit per frame until it sits CAMERA_FOLLOW_STEP above the burger,
		// so it trails upward motion but never moves down here.
		if (transform.position.y + CAMERA_FOLLOW_STEP > mainCamera.transform.position.y)
		{
			mainCamera.transform.position = new Vector3(mainCamera.transform.position.x, mainCamera.transform.position.y + 1, mainCamera.transform.position.z);
		}
	}

	public void PunchQueue()
	{
		// Jolts the whole stack: the burger and the camera drop 55 units together over 0.25 s,
		// while the burger and every queue part punch-scale, each part with its own row-based
		// delay.
		iTween.PunchScale(gameObject, iTween.Hash("x", 0.15f, "y", 0.25f, "time", 0.5, "delay", 0.25f, "easeType", "liniar"));
		iTween.MoveBy(gameObject, iTween.Hash("y", -55, "time", 0.25f));
		iTween.MoveBy(mainCamera, iTween.Hash("y", -55, "time", 0.25f));
		
		GameObject[] qs = GameObject.FindGameObjectsWithTag("QueuePart");
		foreach (GameObject qObj in qs)
		{
			(qObj.GetComponent("BurgerQueuePart") as BurgerQueuePart).punchScaleQueue();
		}
	}

	/// <summary>
	/// The part now on top becomes a new queue part, and type is shown on this object. Tagging
	/// before the tag search means the new part also gets AddARow, so it lands at row 1 while older
	/// parts move one row down.
	/// </summary>
	public void GetNewPart(string type)
	{
		GameObject	burgerQueuePart = Instantiate(Resources.Load("Prefabs/burger_queue_part")) as GameObject;
		burgerQueuePart.tag 		= "QueuePart";
		burgerQueuePart.transform.parent = qLayer.transform;
		(burgerQueuePart.GetComponent("BurgerQueuePart") as BurgerQueuePart).ChangePartAndOffset(currentType);

		GameObject[] qs = GameObject.FindGameObjectsWithTag("QueuePart");
		foreach (GameObject qObj in qs)
		{
			(qObj.GetComponent("BurgerQueuePart") as BurgerQueuePart).AddARow();
		}

		// The row count rises after the shift. It starts at 1, so the second test below always
		// holds, and boosts fire at 100, 200 and so on.
		MonoSingleton<MyData>.instance.sCurrentBurgerRows++;

		previosType = currentType;
		currentType = type;

		if ((MonoSingleton<MyData>.instance.sCurrentBurgerRows % boostStep == 0) && (MonoSingleton<MyData>.instance.sCurrentBurgerRows > 0))
		{
			spawner.GetComponent<SpawnerScript>().BoostSpawning();
		}

		(GetComponent("exSpriteAnimation") as exSpriteAnimation).Play(type);
		// Lifting by 18, the same as queuePartOffset, makes room for the new row beneath.
		transform.position = new Vector3(transform.position.x, transform.position.y + 18, transform.position.z);
	}

	public void RemoveTopOfTheBurger()
	{
		// Only a top bread can be undone, and only one step back, because just one previous type
		// is kept. Every part's row drops by one, and the newest part, at row 1, is destroyed:
		// the tag search returns the parts in no set order.
		if (currentType == "bread_top_frame")
		{
			currentType = previosType;
			(GetComponent("exSpriteAnimation") as exSpriteAnimation).Play(currentType);

			GameObject[] qs = GameObject.FindGameObjectsWithTag("QueuePart");
			
			foreach (GameObject qObj in qs)
			{
				if (--(qObj.GetComponent("BurgerQueuePart") as BurgerQueuePart).currentRow == 0)
				{
					Destroy(qObj);
				}
			}
		}
	}

	/// <summary>
	/// Called by name as the onComplete of the fly-up tween; until it runs, Update does nothing.
	/// </summary>
	private void GameStart()
	{
		isGameStart = true;
		spawner.GetComponent<SpawnerScript>().StartToSpawn();
		spawner.GetComponent<SpawnerBadItmesScript>().StartToSpawn();
	}

	public void OrderMadeUpCameraOutOffCrowd()
	{	
		// The camera rises 20 more than the burger, so the burger sits a little lower in view when
		// play begins.
		iTween.MoveBy(gameObject, iTween.Hash("y", FLY_DISTANCE, "time", FLY_SPEED, "onComplete", "GameStart"));	
		iTween.MoveBy(mainCamera, iTween.Hash("y", 340f, "time", FLY_SPEED));
	}

	public void BoostBurgerWithDistance()
	{
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(flamesGameObject, true);

		FlameScript[] flames = flamesGameObject.GetComponentsInChildren<FlameScript>();
		foreach (FlameScript flame in flames)
		{
			flame.FadeIn();
		}

		// When the tween ends, FadeOutFlames fades each flame and hides the group 0.35 s later
		// through DisableFlames.
		iTween.MoveBy(gameObject, iTween.Hash("y", BOOST_DISTANCE, "time", BOOST_SPEED, "easeType", "easeInSine", "onComplete", "FadeOutFlames"));	
		iTween.MoveBy(mainCamera, iTween.Hash("y", BOOST_DISTANCE, "time", BOOST_SPEED, "easeType", "easeInSine"));
	}

	private void FadeOutFlames()
	{
		FlameScript[] flames = flamesGameObject.GetComponentsInChildren<FlameScript>();
		foreach (FlameScript flame in flames)
		{
			flame.FadeOut();
		}
		Invoke("DisableFlames", 0.35f);
	}

	private void DisableFlames()
	{
		MonoSingleton<MyData>.instance.ChangeGameObjectVisibility(flamesGameObject, false);
	}
}
