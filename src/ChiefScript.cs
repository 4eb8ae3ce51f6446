using UnityEngine;

public class ChiefScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Integer Range gives 10 to 19, so the delay is 1.0 to 1.9 s and chiefs pulse out of step.
		iTween.PunchScale(gameObject, iTween.Hash("y", 0.15f, "delay", Random.Range(10, 20) * 0.1f, "easeType", "liniar", "looptype", "loop"));
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
