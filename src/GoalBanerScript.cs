/*
 * One of three goal banners, told apart by BANER_TAG 1 to 3. CheckCurrentGoal asks MyData whether
 * the shown goal is done. If it is, the banner takes the next number from the shared
 * gNextGoalNumber counter into its own slot and, after a delay staggered by tag, plays the
 * completed animation and shrinks; GetNewGoals then loads the slot's new text and grows the banner
 * back. Frame 1 marks completion, frame 2 no more goals and frame 0 a fresh goal.
 */
using UnityEngine;

public class GoalBanerScript : MonoBehaviour
{
	public GameObject banerIcon;
	public exSpriteFont banerLabel;
	public int BANER_TAG = 0;

	private int currentGoal;

	private float goalsCompleteDone = 0;

	void Start ()
	{
	
	}

	public void SetNewGoal(int goalNubmer)
	{
		currentGoal = goalNubmer;
		banerLabel.text = MonoSingleton<MyData>.instance.GetCurrentGoalString(goalNubmer);

		// The text is compared with the no-more-goals sentinel to pick the icon frame.
		if (banerLabel.text == "No more goals")
		{
			banerIcon.GetComponent<exSpriteAnimation>().SetFrame("GoalBanerAnimation", 2);
		}
	}

	public void CheckCurrentGoal()
	{
		if (MonoSingleton<MyData>.instance.IsCurrentGoalComplete(currentGoal) == true)
		{
			// Completed banners take numbers from the shared counter in the order they are
			// checked, so each gets a different number.
			MonoSingleton<MyData>.instance.gNextGoalNumber ++;

			if (BANER_TAG == 1)
			{
				MonoSingleton<MyData>.instance.gGoalBaner_1_CurrentGN = MonoSingleton<MyData>.instance.gNextGoalNumber;
				// Delays of 0.5, 1 and 1.5 s make the banners animate one after another; the
				// shared total time keeps the delay of the banner that completed most recently.
				goalsCompleteDone = 0.5f;
				MonoSingleton<MyData>.instance.gTotalTimeForGoalMenuAnimate = goalsCompleteDone;
			}
			
			if (BANER_TAG == 2)
			{
				MonoSingleton<MyData>.instance.gGoalBaner_2_CurrentGN = MonoSingleton<MyData>.instance.gNextGoalNumber;
				goalsCompleteDone = 1f;
				MonoSingleton<MyData>.instance.gTotalTimeForGoalMenuAnimate = goalsCompleteDone;
			}
			
			if (BANER_TAG == 3)
			{
				MonoSingleton<MyData>.instance.gGoalBaner_3_CurrentGN = MonoSingleton<MyData>.instance.gNextGoalNumber;
				goalsCompleteDone = 1.5f;
				MonoSingleton<MyData>.instance.gTotalTimeForGoalMenuAnimate = goalsCompleteDone;
			}

			Invoke("ChangeBannerIconAndAnimate", goalsCompleteDone);
		}

		// Анимируем ли главное меню
		if (BANER_TAG == 3)
		{
			// Only banner 3 starts the goal menu animation, whether or not its own goal completed.
			MonoSingleton<MyData>.instance.AnimateGoalMenu();
		}

	}

	void ChangeBannerIconAndAnimate()
	{
		MonoSingleton<MyData>.instance.PlaySoundEffect("newOrderSFX");
		banerIcon.GetComponent<exSpriteAnimation>().SetFrame("GoalBanerAnimation", 1);
		iTween.PunchScale(banerIcon, iTween.Hash("x", 1.15f,
		                                        "y", 1.15f,
		                                        "time", 0.35f));

		// After 2 s the banner shrinks to zero over 0.15 s, and GetNewGoals runs once it is
		// hidden.
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "delay", 2f, "time", 0.15f, "onComplete", "GetNewGoals"));
	}

	void GetNewGoals()
	{
		if (BANER_TAG == 1)
		{
			banerLabel.text = MonoSingleton<MyData>.instance.GetCurrentGoalString(MonoSingleton<MyData>.instance.gGoalBaner_1_CurrentGN);
		}
		
		if (BANER_TAG == 2)
		{
			banerLabel.text = MonoSingleton<MyData>.instance.GetCurrentGoalString(MonoSingleton<MyData>.instance.gGoalBaner_2_CurrentGN);
		}
		
		if (BANER_TAG == 3)
		{
			banerLabel.text = MonoSingleton<MyData>.instance.GetCurrentGoalString(MonoSingleton<MyData>.instance.gGoalBaner_3_CurrentGN);
		}

		if (banerLabel.text != "No more goals")
		{
			banerIcon.GetComponent<exSpriteAnimation>().SetFrame("GoalBanerAnimation", 0);
		}
		else
		{
			banerIcon.GetComponent<exSpriteAnimation>().SetFrame("GoalBanerAnimation", 2);
		}

		iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.55f));

		// The tip multiplier progress is raised once for each banner that finished its goal.
		MonoSingleton<MyData>.instance.IncreaseTipMultiplierProgress();
		MonoSingleton<MyData>.instance.PlaySoundEffect("highScoreSFX");
	}

}
