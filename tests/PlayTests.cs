/*
 * Plays orders in InGameScene, covering six areas. Goals screen and order card. Steering the
 * burger by touch or tilt while the camera climbs. Catching parts into the bill and tip. Paying
 * for and saving a completed order. Goal replacement. Bad items and enemies. Most tests call
 * StartOrder and Quiet, then drop chosen prefabs onto the burger, so results do not rest on random
 * spawns.
 */
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	[Fact]
	public void Job04_AnOrderGoesFromGoalsToTheCardToDroppingParts()
	{
		Load("MainScene");
		Tap(384, 600);
		Wait(0.5f);
		Assert.Equal("InGameScene", Scene);
		Assert.True(Shown("-==GOALS_HOLDER==-"));
		Assert.Equal("Reach order 2", Find("-==GOAL_BANER_1==-").GetComponent<GoalBanerScript>().banerLabel.text);
		Assert.False(Shown("-==ORDER_HOLDER==-"));

		Tap(384, 600);
		Wait(1.2f);
		Assert.False(Shown("-==GOALS_HOLDER==-"));
		Assert.True(Shown("-==ORDER_NEW_LABEL==-"));
		Assert.Equal("- Order 1 -", Text("-==ORDER_NEW_LABEL==-"));
		int[] goals = { Data.sCurrentBurgersGoal, Data.sCurrentCheesesGoal, Data.sCurrentTomatoGoal, Data.sCurrentCucumberGoal, Data.sCurrentGreenSaladGoal, Data.sCurrentOnionGoal };
		string[] icons = { "BURGER", "CHEESE", "TOMATO", "CUCUMBER", "GREENSALAD", "ONION" };
		// The first order asks for four parts over the six kinds. A kind with a goal shows its
		// count and sits on screen; any other kind has an empty counter and is moved past x 1000.
		Assert.Equal(4, goals.Sum());
		for (int i = 0; i < 6; i++)
		{
			OrderIconScript icon = Find("ORDER_MENU_" + icons[i] + "_ICON").GetComponent<OrderIconScript>();
			Assert.Equal(goals[i] > 0 ? goals[i].ToString() : "", icon.iconCounter.text);
			Assert.Equal(goals[i] > 0, icon.transform.position.x < 1000f);
		}
		Assert.Equal(goals.Count(g => g > 0), GameObject.FindGameObjectsWithTag("BurgerIcon").Length);

		Tap(384, 600);
		Assert.False(Shown("-==ORDER_HOLDER==-"));
		Wait(1.5f);
		// Once the card is dismissed, the burger flies up to y 20 within 1.5 s, and within 4.5 s
		// more the spawners are dropping both parts and bad items.
		Assert.Equal(20f, Find("burger_main_part").transform.position.y, 1);
		Wait(4.5f);
		Assert.Contains(Engine.objects, o => o.name == "burger_drop_part(Clone)");
		Assert.Contains(Engine.objects, o => o.name == "bad_item_prefab(Clone)");
	}

	[Fact]
	public void Job05_TheBurgerFollowsTheFingerOrTheTiltAndTheCameraClimbs()
	{
		StartOrder();
		Quiet();
		Transform burger = Find("burger_main_part").transform;
		Tap(600, 500);
		Wait(1f);
		Assert.Equal(216f, burger.position.x, 0);

		// Tilt mode is chosen through PlayerPrefs before Restart, with a coefficient of 1.
		PlayerPrefs.SetFloat("TiltControlCoef", 1f);
		PlayerPrefs.SetString("TouchFlag", "false");
		Restart();
		StartOrder();
		Quiet();
		burger = Find("burger_main_part").transform;
		Input.acceleration = new Vector3(0.5f, 0f, 0f);
		Engine.Frame();
		Assert.Equal(15f, burger.position.x, 1);
		Input.acceleration = new Vector3(0.1f, 0f, 0f);
		Engine.Frame();
		Assert.Equal(15f, burger.position.x, 1);

		Transform camera = Find("Main_Camera").transform;
		float cameraY = camera.position.y;
		// The burger is lifted 1000 above the camera. After ten seconds the camera has climbed
		// 600, and both the altimeter and the sky cover's alpha follow the camera height, e.g. y
		// 1000 reads 1000 / 10 - 32 = 68 m.
		burger.position = new Vector3(burger.position.x, cameraY + 1000f, 0f);
		Wait(10f);
		Assert.Equal(cameraY + 600f, camera.position.y, 0);
		float metres = float.Parse(Text("-==ALTIMETER_LABEL==-").Replace(" m", ""), System.Globalization.CultureInfo.InvariantCulture);
		Assert.Equal(camera.position.y / 10f - 32f, metres, 0);
		Color32 sky = Find("SkyCover").GetComponent<exSpriteBorder>().color;
		Assert.Equal(camera.position.y / 12f, sky.a, 0);
	}

	[Fact]
	public void Job06_CaughtPartsFillTheBillAndTheTip()
	{
		StartOrder();
		Quiet();
		string kind = CatchPart(Needed);
		Assert.True(Data.sCurrentBill > 0f);
		// The first needed part adds to the bill and sets the tip to 1; the counters show Tip%1
		// and the bill with two decimals.
		Assert.Equal(1f, Data.sCurrentTip);
		Assert.Equal("Tip%1", Text("TipCounter"));
		Assert.Equal("$ " + Data.sCurrentBill.ToString("F2"), Text("BillCounter"));
		Assert.Equal(kind, Find("burger_main_part").GetComponent<exSpriteAnimation>().clip);
		Assert.Single(GameObject.FindGameObjectsWithTag("QueuePart"));

		float bill = Data.sCurrentBill;
		// A regular part the recipe does not need adds a queue row but no money, and drops the tip
		// to 0.
		CatchPart(k => k.EndsWith("_frame") && k != "bread_top_frame" && !Needed(k));
		Assert.Equal(bill, Data.sCurrentBill);
		Assert.Equal(0f, Data.sCurrentTip);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("QueuePart").Length);

		while (!Data.sIsRecipeDone) CatchPart(Needed);
		foreach (GameObject icon in GameObject.FindGameObjectsWithTag("BurgerIcon"))
		{
			BurgerIndicator indicator = icon.GetComponent<BurgerIndicator>();
			Assert.True(indicator.currentCheck.renderer.enabled);
			Assert.False(indicator.currentLabel.renderer.enabled);
		}

		// With 26 rows, a caught chili shows flames and lifts the burger by 1250 within 1.2 s; the
		// flames go out half a second later.
		Data.sCurrentBurgerRows = 26;
		Transform burger = Find("burger_main_part").transform;
		float before = burger.position.y;
		CatchPart(k => k == "chili_frame_animate");
		Assert.True(Shown("Flames"));
		Wait(1.2f);
		Assert.Equal(before + 1250f, burger.position.y, 0);
		Wait(0.5f);
		Assert.False(Shown("Flames"));
	}

	[Fact]
	public void Job07_ACompletedOrderPaysAndIsSaved()
	{
		Load("MainScene");
		Data.sCurrentLevel = 3;
		StartOrder();
		Quiet();
		CompleteOrder();
		float bill = Data.sCurrentBill, tip = Data.sCurrentTip;
		// Money is the bill plus the tip as a percent of it: a bill of 10 with tip 5 gives 10 + 5
		// * 10 / 100 = 10.5.
		float money = bill + tip * bill / 100f;
		Assert.Equal(4, Data.sCurrentLevel);
		Assert.Equal(4, PlayerPrefs.GetInt("sNormalModeLevel"));
		Assert.Equal(money, PlayerPrefs.GetFloat("sAllMoneyProgressNormalMode"), 3);
		Assert.Equal(1, PlayerPrefs.GetInt("sCareerOrders"));
		Assert.Equal(bill, PlayerPrefs.GetFloat("sCareerWages"), 3);
		Assert.Equal(money, PlayerPrefs.GetFloat("HighScore"), 3);
		Assert.True(Shown("-==ORDER_UP_LABEL==-"));
		Assert.Equal("- Order up -", Text("-==ORDER_UP_LABEL==-"));
		Assert.Equal(1, Find("-==ORDER_CHARACTER==-").GetComponent<exSpriteAnimation>().frame);
		Assert.Equal("TIP $" + (tip * bill / 100f).ToString("F2"), Text("-==ORDER_TIP_COUNTER==-"));
		Assert.Equal("TOTAL $" + money.ToString("F2"), Text("-==ORDER_TOTAL_COUNTER==-"));
		Assert.Equal("$ " + money.ToString("F2"), Text("MoneyCounter"));
		string burgerTally = Text("ORDER_MENU_BURGER_COUNTER");
		// The tally is empty when the order had no burger goal; otherwise it ends with the 2.50
		// unit price.
		Assert.True(burgerTally == "" || burgerTally.EndsWith("x2.50$"));
		Assert.True(Shown("PigMoneyBox"));
		Assert.True(Logged("[audio] play coinSFX"));
		Assert.True(Logged("[play games] submit score " + (long)money));
		Assert.True(Logged("[review prompt]"));
	}

	[Fact]
	public void Job08_GoalsAreCheckedReplacedAndGrowTheTipMultiplier()
	{
		Load("MainScene");
		// Goal progress is preset to 2, so this order moves the multiplier on. The tip multiplier
		// becomes 2, the progress bar restarts at frame 0, and the first banner moves to goal 4,
		// which is still read back after a relaunch.
		Data.gCurrentTipMultiplierProgress = 2;
		StartOrder();
		Quiet();
		CompleteOrder();
		Tap(384, 600);
		Assert.True(Shown("-==GOALS_HOLDER==-"));
		Wait(4f);
		GoalBanerScript first = Find("-==GOAL_BANER_1==-").GetComponent<GoalBanerScript>();
		Assert.Equal("Catch 2 chilies in one order", first.banerLabel.text);
		Assert.Equal("Catch 10 items in one order", Find("-==GOAL_BANER_2==-").GetComponent<GoalBanerScript>().banerLabel.text);
		Assert.Equal(2f, Data.SINGLE_TIP);
		Assert.Equal("X2", Text("-==TIP_MULTYPLIER_COUNTER==-"));
		Assert.Equal(0, Find("-==GOAL_PROGRESS_BAR==-").GetComponent<exSpriteAnimation>().frame);
		Assert.Equal(4, PlayerPrefs.GetInt("gGoalBaner_1_CurrentGN"));
		Assert.True(Data.gIsGoalMenuAnimateOver);

		Tap(384, 600);
		Wait(0.5f);
		Assert.Equal("InGameScene", Scene);
		Assert.Equal(2, Data.sCurrentLevel);
		Assert.False(Shown("-==GOALS_HOLDER==-"));
		Wait(1f);
		Assert.Equal("- Order 2 -", Text("-==ORDER_NEW_LABEL==-"));

		Restart();
		Assert.Equal(4, Data.gGoalBaner_1_CurrentGN);
		Assert.Equal(4, Data.gNextGoalNumber);
		Assert.Equal(2f, Data.SINGLE_TIP);
	}

	[Fact]
	public void Job09_BadItemsHurtAndEnemiesKnockThemAway()
	{
		StartOrder();
		Quiet();
		// A fish costs one heart, taking 3 to 2, and the burger plays its fish clip.
		DropOfKind("Prefabs/bad_item_prefab", k => k == "bad_fish");
		Wait(1f);
		Assert.Equal(2, Data.sCurrentHearts);
		Assert.Equal(2, Find("-==HEARTS_COUNTER==-").GetComponent<exSpriteAnimation>().frame);
		Assert.Equal("bad_fish_frames", Find("burger_main_part").GetComponent<exSpriteAnimation>().clip);

		// An enemy is built by hand because Quiet destroyed the scene's one. Placed just above the
		// falling part, it knocks the part away within a frame, leaving a poof and a missed part.
		GameObject enemy = new GameObject("Enemy");
		enemy.AddComponent<exSpriteAnimation>();
		enemy.AddComponent<exSprite>();
		enemy.AddComponent<EnemyScript>();
		enemy.AddComponent<BoxCollider>().size = new Vector3(80f, 50f, 10f);
		GameObject part = DropAboveBurger("Prefabs/burger_drop_part");
		enemy.transform.position = part.transform.position + new Vector3(0f, 20f, 0f);
		Engine.Frame();
		Assert.False(part);
		Assert.Contains(Engine.objects, o => o.name == "poof_effect_prefab(Clone)");
		Assert.Contains(Engine.objects, o => o.name == "burger_missed_part(Clone)");
		Object.Destroy(enemy);
		Engine.Frame();

		// A cat takes both remaining hearts at once, which ends the game with the cat's own poof
		// and the save-me dialog.
		DropOfKind("Prefabs/bad_item_prefab", k => k == "bad_cat");
		Wait(1f);
		Assert.Equal(0, Data.sCurrentHearts);
		Assert.True(Data.sIsGameOver);
		Assert.Contains(Engine.objects, o => o.name == "poof_effect_cat_prefab(Clone)");
		Assert.True(Shown("SaveMeDialog"));
	}
}
