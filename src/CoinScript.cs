/*
 * A coin that drops 8 units per frame toward the pig money box, looping forever. Each time it
 * falls below the box's y + 90, it plays a sound if it is visible, jumps back to its start above
 * the box and punches the box's scale.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour
{
	public Vector3 startPosition = Vector3.zero;
	private GameObject pigMoneyBox;

	// Use this for initialization
	void Start ()
	{
		pigMoneyBox = GameObject.Find("PigMoneyBox");

		// The start point is 200 above the box; its z does not last, because Update pins z to the
		// box's z + 10.
		startPosition = new Vector3(gameObject.transform.position.x, pigMoneyBox.transform.position.y + 200, gameObject.transform.position.z + 5);
	}
	
	// Update is called once per frame
	void Update ()
	{
		gameObject.transform.position = new Vector3(transform.position.x, transform.position.y - 8, pigMoneyBox.transform.position.z + 10);

		if (gameObject.transform.position.y < pigMoneyBox.transform.position.y + 90)
		{
			 if (renderer.enabled == true)
			{
				MonoSingleton<MyData>.instance.PlaySoundEffect("coinSFX");
			}

			gameObject.transform.position = startPosition;
			iTween.PunchScale(pigMoneyBox, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 0.35f, "easeType", "liniar"));
		}
	}
}
