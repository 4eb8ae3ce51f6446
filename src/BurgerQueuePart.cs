/*
 * One layer of the burger stack below the main part. currentRow says how many layers down it sits,
 * and Update lerps it toward a spot queuePartOffset times currentRow below the main part. The main
 * part calls AddARow on every layer at each catch, which moves the layer down one row and destroys
 * it past row 45.
 */
using UnityEngine;

public class BurgerQueuePart : MonoBehaviour
{
	public Transform followObject;
	public int currentRow = 0;
	public float queuePartOffset = 18;

	private const float smoothConst = 100f;

	// Use this for initialization
	void Start ()
	{
		followObject = GameObject.Find("burger_main_part").transform;
	}
	
	void Update ()
	{
		// The lerp factor is dt*100/(min(row,45)+1)*0.5: row 1 gives 25*dt and row 45 about
		// 1.1*dt, so deeper layers lag more and the stack sways.
		int speedAcc = 45;
		if (currentRow < 45)
		{
			speedAcc = currentRow;
		}
		
		transform.position = Vector3.Lerp(transform.position, new Vector3(followObject.position.x, 
		                                                                  followObject.position.y - queuePartOffset * currentRow, 
		                                                                  transform.position.z), 
		                                  Time.deltaTime * (smoothConst / (speedAcc + 1)) * 0.5f);
	}

	public void AddARow()
	{
		// Looked up again because a freshly instantiated part gets AddARow before its Start has
		// run.
		followObject = GameObject.Find("burger_main_part").transform;

		currentRow++;

		// A new layer snaps fully under the main part; older layers keep their x and only get y
		// and z reset.
		if (currentRow == 1)
		{
			// z grows with the row (main z + row + 10), so deeper layers sit at larger z.
			transform.position = new Vector3(followObject.position.x, 
			                                 followObject.position.y - queuePartOffset * currentRow, 
			                                 followObject.position.z + 1 * currentRow + 10);
		}
		else
		{
			transform.position = new Vector3(transform.position.x, 
			                                 followObject.position.y - queuePartOffset * currentRow, 
			                                 followObject.position.z + 1 * currentRow + 10);
		}

		// Past row 45 the layer is removed, matching the 45 cap used in Update.
		if (currentRow > 45)
		{
			Destroy(gameObject);
		}

	}

	public void ChangePartAndOffset(string frameName)
	{
		string currFrmNm = frameName;
		// The two falling bad-item animations each have their own queue frame; any other name
		// plays as given.
		if (frameName == "bad_fish_frames")
		{
			currFrmNm = "bad_fish_queue_frame";
		}
		if (frameName == "bad_bug_frames")
		{
			currFrmNm = "bad_bug_queue_frame";
		}

		(GetComponent("exSpriteAnimation") as exSpriteAnimation).Play(currFrmNm);
	}

	public void punchScaleQueue()
	{
		// Deeper layers punch harder and later: row 10 gives x 0.5, y 0.6 and a 0.3 s delay.
		iTween.PunchScale(gameObject, iTween.Hash("x", (0.15f + 0.035f * currentRow), 
		                                          "y", (0.25f + 0.035f * currentRow), 
		                                          "time", 0.5, 
		                                          "delay", 0.03f * currentRow, 
		                                          "easeType", "liniar"));
	}
}
