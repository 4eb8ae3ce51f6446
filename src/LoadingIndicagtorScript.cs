using UnityEngine;

public class LoadingIndicagtorScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns 4 degrees about -z every frame, so the spin speed follows the frame rate.
		gameObject.transform.rotation *= Quaternion.Euler(Vector3.back * 4);
	}
}
