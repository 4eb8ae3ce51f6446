/*
 * Starts the game at the main menu and checks that the data, localization, balance and sound
 * objects persist across scene changes. It then seeds saved prefs and restarts to verify that the
 * high score, level and money progress are loaded.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void Job01_StartsToTheMainMenu()
	{
		Load("MainScene");
		Assert.Equal("MainScene", Scene);
		Assert.NotNull(Find("MyData"));
		Assert.NotNull(Find("LocalizationManager"));
		Assert.Equal(2.5f, BalanceManager.instance.getValue("ItemPrice:BURGER"));
		Load("StoreScene");
		Assert.True(Find("BalanceManager") && Find("MyData") && Find("sound_manager_prefab(Clone)"));
		Load("MainScene");
		// After three scene loads the counter reads 3, both in memory and in PlayerPrefs.
		Assert.Equal(3, Data.sSavesCounter);
		Assert.Equal(3, PlayerPrefs.GetInt("sSavesCounter"));
		Assert.True(Logged("[audio] play BackgroundMusic (loop)"));
		Assert.False(Shown("HighScoreLabel"));
		Assert.Equal("Tap to play", Text("TapToPlayHInt"));
		foreach (string button in new[] { "hb_gift_button.png", "hb_rate_me.png", "hb_setting.png", "hb_touch_control.png", "hb_kids_mode_with_buy_badge.png", "hb_career.png", "hb_store.png" })
			Assert.NotNull(Control(button));

		PlayerPrefs.SetFloat("HighScore", 12.5f);
		PlayerPrefs.SetInt("sNormalModeLevel", 3);
		PlayerPrefs.SetFloat("sAllMoneyProgressNormalMode", 6.765f);
		Restart();
		Load("MainScene");
		Assert.Equal(3, Data.sSavesCounter);
		Assert.True(Shown("HighScoreLabel"));
		// The seeded 12.5 is shown with a dollar sign and two decimals.
		Assert.Equal("High score $12.50", Text("HighScoreLabel"));
		Assert.Equal(3, Data.sCurrentLevel);
		// The saved 6.765 is read back unchanged.
		Assert.Equal(6.765f, Data.sAllMoneyProgress);
	}
}
