/*
 * Covers how an order ends badly: the save-me dialog that spends a save or sells a pack, the
 * failed-order screen and its effect on progress in normal and kids mode, the pause menu, and
 * sharing a screenshot. CatchTopBunEarly fails an order by catching one needed part and then the
 * top bun before the recipe is done.
 */
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class OrderEndTests : GameTest
{
	/// <summary>Catching the top bun before the recipe is done fails the order like running out of hearts.</summary>
	void CatchTopBunEarly()
	{
		StartOrder();
		Quiet();
		CatchPart(Needed);
		CatchPart(k => k == "bread_top_frame");
		Wait(0.5f);
	}

	[Fact]
	public void Job10_SaveMeUsesASaveOrSellsAPack()
	{
		CatchTopBunEarly();
		Assert.True(Shown("SaveMeDialog"));
		Assert.Equal("X 3", Text("SaveMeAllHeartsLabel"));
		Assert.Equal("Save me?", Text("SaveMeLabel"));
		int rows = GameObject.FindGameObjectsWithTag("QueuePart").Length;
		Data.sCurrentHearts = 1;
		TapControl("hb_yes.png");
		Assert.Equal(2, Data.sSavesCounter);
		Assert.Equal(2, PlayerPrefs.GetInt("sSavesCounter"));
		Assert.Equal(3, Data.sCurrentHearts);
		Assert.False(Data.sIsGameOver);
		Assert.False(Shown("SaveMeDialog"));
		Assert.Null(Control("hb_yes.png"));
		// Using a save takes the top bun back off the burger, and one frame later one queue row is
		// gone.
		Assert.NotEqual("bread_top_frame", Find("burger_main_part").GetComponent<exSpriteAnimation>().clip);
		Engine.Frame();
		Assert.Equal(rows - 1, GameObject.FindGameObjectsWithTag("QueuePart").Length);

		// With no saves left, yes opens the pack store in place of the dialog; a declined small
		// pack goes back to the dialog with the counter still at 0.
		Data.sSavesCounter = 0;
		CatchPart(k => k == "bread_top_frame");
		Wait(0.5f);
		TapControl("hb_yes.png");
		Assert.False(Shown("SaveMeDialog"));
		TapControl("hb_small_packs_button.png");
		Assert.True(Shown("connectionLabel"));
		Assert.Null(Control("hb_large_packs_button.png"));
		Engine.Frame();
		Assert.True(Logged("[billing] not paid saves_pack_1"));
		Assert.True(Shown("SaveMeDialog"));
		Assert.False(Shown("connectionLabel"));
		Assert.Equal(0, Data.sSavesCounter);

		TapControl("hb_yes.png");
		TapControl("hb_cancel_store.png");
		Assert.True(Shown("SaveMeDialog"));
		Assert.NotNull(Control("hb_no.png"));

		TapControl("hb_yes.png");
		// The large pack sets the saves from 0 to 20, and the dialog stays open showing the new
		// count.
		GoogleIAB.approveForTest(Data.pBigPack);
		TapControl("hb_large_packs_button.png");
		Engine.Frame();
		Assert.Equal(20, Data.sSavesCounter);
		Assert.Equal(20, PlayerPrefs.GetInt("sSavesCounter"));
		Assert.Equal("X 20", Text("SaveMeAllHeartsLabel"));
		Assert.True(Shown("SaveMeDialog"));
	}

	[Fact]
	public void Job11_AFailedOrderReturnsToTheMenuAndResetsNormalProgress()
	{
		// The stored high score of 50 is below the 80 set next, so the failed order still raises
		// it to 80.
		PlayerPrefs.SetFloat("HighScore", 50f);
		Restart();
		Load("MainScene");
		Data.sCurrentLevel = 3;
		Data.sAllMoneyProgress = 80f;
		CatchTopBunEarly();
		TapControl("hb_no.png");
		Wait(1f);
		Assert.True(Shown("-==ORDER_FAILED_LABEL==-"));
		Assert.Equal("Order failed", Text("-==ORDER_FAILED_LABEL==-"));
		Assert.Equal(2, Find("-==ORDER_CHARACTER==-").GetComponent<exSpriteAnimation>().frame);
		Assert.True(Shown("-==TAP_TO_CONTINUE==-"));
		Tap(384, 600);
		Wait(0.5f);
		Assert.Equal("MainScene", Scene);
		// Failing in normal mode puts the level back to 1 and clears the saved money, while the
		// high score keeps the money that was reached.
		Assert.Equal(1, Data.sCurrentLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("sNormalModeLevel"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("sAllMoneyProgressNormalMode"));
		Assert.Equal(80f, PlayerPrefs.GetFloat("HighScore"));
		Assert.Equal("High score $80.00", Text("HighScoreLabel"));
	}

	[Fact]
	public void Job11_InKidsModeNoHeartsFailTheOrderAtOnceAndKeepProgress()
	{
		BuyKidsMode();
		Wait(0.5f);
		Data.sCurrentLevel = 3;
		Data.sKidsModeLevel = 3;
		StartOrder();
		Quiet();
		Assert.False(Shown("-==HEARTS_COUNTER==-"));
		// Three damage empties every heart at once. Kids mode then skips the save-me dialog and
		// keeps level 3.
		Data.GetDamage(3, 0.1f);
		Wait(1f);
		Assert.False(Shown("SaveMeDialog"));
		Assert.True(Shown("-==ORDER_FAILED_LABEL==-"));
		Tap(384, 600);
		Wait(0.5f);
		Assert.Equal("MainScene", Scene);
		Assert.Equal(3, Data.sCurrentLevel);
	}

	[Fact]
	public void Job12_PauseStopsTimeUntilResumeOrExit()
	{
		StartOrder();
		Tap(730, 20);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Data.sIsPauseMenuShow);
		float pausedAt = Time.time;
		Wait(1f);
		// Time.time does not advance while timeScale is 0, so a second of frames leaves it
		// unchanged.
		Assert.Equal(pausedAt, Time.time);
		Answer("Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Data.sIsPauseMenuShow);
		Escape();
		Assert.Equal(0f, Time.timeScale);
		Answer("Exit");
		Wait(0.5f);
		Assert.Equal("MainScene", Scene);
		Assert.Equal(1f, Time.timeScale);

		CatchTopBunEarly();
		TapControl("hb_no.png");
		Wait(1f);
		// Escape on the failed-order screen also returns to the menu with time running, and leaves
		// no pause alert open.
		Escape();
		Wait(0.5f);
		Assert.Equal("MainScene", Scene);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(EtceteraAndroid.answerAlert("Resume"));
	}

	[Fact]
	public void Job13_ShareWritesAScreenshotAndHandsItToTheShareSheet()
	{
		StartOrder();
		Quiet();
		CompleteOrder();
		TapControl("hb_share.png");
		// The screenshot is written into the test's data folder under a fixed name; the share call
		// is logged about a second later.
		string path = Path.Combine(data, "Screenshot_01");
		Assert.True(File.Exists(path));
		Wait(1.1f);
		Assert.True(Logged("[share] image " + path + " text Look how high my burger is! Get the game here: " + Data.iOSRateMeURL));

		File.Delete(path);
		Load("CareerScene");
		TapControl("hb_share.png");
		Assert.True(File.Exists(path));
		Wait(1.1f);
		Assert.Equal(2, Engine.log.Count(l => l.StartsWith("[share] image " + path)));
	}
}
