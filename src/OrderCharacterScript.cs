using UnityEngine;

/// <summary>
/// The customer on the order card. Frame 1 of its animation is the happy face for a completed
/// order, frame 2 the sad face for a failed one; each change punches the character.
/// </summary>
public class OrderCharacterScript : MonoBehaviour
{
	public void ChangeFrameOrderUp(float punchTime)
	{
		gameObject.GetComponent<exSpriteAnimation>().SetFrame("OrderCharacterAnimation", 1);
		iTween.PunchScale(gameObject, iTween.Hash("x", 0.15f, "y", 0.15f, "time", punchTime));
	}

	public void ChangeFrameOrderFaild(float punchTime)
	{
		gameObject.GetComponent<exSpriteAnimation>().SetFrame("OrderCharacterAnimation", 2);
		iTween.PunchScale(gameObject, iTween.Hash("x", 0.15f, "y", 0.15f, "time", punchTime));
	}
}
