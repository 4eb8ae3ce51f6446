/*
 * Drives the balance and localization managers and the static recipe, tip and goal routines
 * through level bands, game modes, languages and threshold values, asserting on results and on
 * logged messages. Scene-bound tests load InGameScene first. Tests that set the level or game mode
 * switch the balance tables with changeBalanceXML before reading any values.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	static readonly string[] Bands = { "1-5", "5-10", "10-15", "15-20", "20-25", "25-30", "30+" };

	/// <summary>
	/// Maps a level to a band index: below 5 gives 0, otherwise level / 5 capped at 6. So 4 gives
	/// 0, 9 gives 1, 30 gives 6 and 45 gives min(6, 9) = 6.
	/// </summary>
	static int Band(int level) { return level < 5 ? 0 : Math.Min(6, level / 5); }

	[Fact]
	public void Job21_BalanceBandsTablesAndMissingKeys()
	{
		int[] normal = { 4, 6, 8, 10, 12, 14, 16 };
		int[] kids = { 3, 4, 5, 6, 7, 8, 9 };
		foreach (MyData.GameMode mode in new[] { MyData.GameMode.kNormal, MyData.GameMode.kKids })
		{
			Data.sCurrentGameMode = mode;
			BalanceManager.instance.changeBalanceXML();
			foreach (int level in new[] { 1, 4, 5, 9, 10, 14, 15, 19, 20, 24, 25, 29, 30, 45 })
			{
				Data.sCurrentLevel = level;
				// Expected products come from the band of the mode's table. Level 14 in normal
				// mode is band 2, which gives 8.
				Assert.Equal((mode == MyData.GameMode.kKids ? kids : normal)[Band(level)], BalanceManager.instance.getCurrentRecipeProducts());
				foreach (string prefix in new[] { "PartsSpawnRate:", "PartsDropSpeed:", "BadItemsSpawnRate:", "BadItemsDropSpeed:" })
					Assert.True(BalanceManager.instance.getSpawningRateForSpawnType(prefix) > 0f);
			}
		}
		Assert.Equal(0.6f, BalanceManager.instance.getValue("ItemPrice:CHEESE"));
		CultureInfo culture = CultureInfo.CurrentCulture;
		// German uses a comma as the decimal separator, so the price must still read as 0.6 under
		// it. The finally block restores the culture so other tests are unaffected.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try { Assert.Equal(0.6f, BalanceManager.instance.getValue("ItemPrice:CHEESE")); }
		finally { CultureInfo.CurrentCulture = culture; }
		// The log is checked clean first, so the message asserted below can only come from the
		// PICKLE lookup.
		Assert.False(Logged("KEY DOESN'T EXIST"));
		Assert.Equal(0f, BalanceManager.instance.getValue("ItemPrice:PICKLE"));
		Assert.True(Logged("KEY DOESN'T EXIST: ( ItemPrice:PICKLE )"));

		string folder = Path.Combine(AppContext.BaseDirectory, "Resources", "TextAssets");
		// Every key in en.xml is the reference set that each language must resolve to a non-empty
		// string.
		string[] english = XDocument.Load(Path.Combine(folder, "en.xml")).Root.Elements("entry").Select(e => (string)e.Attribute("key")).ToArray();
		foreach (string language in LocalizationManager.instance.languageArray)
		{
			LocalizationManager.instance.currentLanguage = language;
			LocalizationManager.instance.changeLanguage();
			foreach (string key in english) Assert.NotEqual("", LocalizationManager.instance.getString(key));
			Assert.Equal("No more goals", LocalizationManager.instance.getString("NoMoreGoals"));
			// Only English may return the literal "Order", so other languages must really be
			// translated.
			Assert.Equal(language == "en", LocalizationManager.instance.getString("Order") == "Order");
		}
		Assert.False(Logged("STRING DOESN'T EXIST"));
		Assert.Equal("", LocalizationManager.instance.getString("NoSuchKey"));
		Assert.True(Logged("STRING DOESN'T EXIST: ( NoSuchKey )"));
		// Goal number 31 yields the same no-more-goals text.
		Assert.Equal("No more goals", Data.GetCurrentGoalString(31));
	}

	[Fact]
	public void RecipeGoalsAddUpToTheBandsProductsWithHalvesForTheFirstThree()
	{
		foreach (MyData.GameMode mode in new[] { MyData.GameMode.kNormal, MyData.GameMode.kKids })
		{
			Data.sCurrentGameMode = mode;
			BalanceManager.instance.changeBalanceXML();
			for (int level = 1; level <= 35; level++)
			{
				Data.sCurrentLevel = level;
				int products = BalanceManager.instance.getCurrentRecipeProducts();
				for (int seed = 0; seed < 5; seed++)
				{
					// The seed mixes the level and the attempt index, so each run draws the same
					// recipes.
					UnityEngine.Random.seed = seed * 100 + level;
					Data.SetRandomRecipe();
					int[] goals = { Data.sCurrentBurgersGoal, Data.sCurrentCheesesGoal, Data.sCurrentCucumberGoal, Data.sCurrentGreenSaladGoal, Data.sCurrentOnionGoal, Data.sCurrentTomatoGoal };
					Assert.Equal(products, goals.Sum());
					Assert.True(goals.All(g => g >= 0));
					// The burger goal must stay below max(1, products / 2). With 4 products it
					// must be under 2; with 3 products 3 / 2 = 1, so it must be 0.
					Assert.True(goals[0] < Math.Max(1, products / 2));
					Assert.Equal(0f, Data.sCurrentBill);
				}
			}
		}
	}

	[Fact]
	public void TipRulesForNeededUnneededAndDoneParts()
	{
		Load("InGameScene");
		// The recipe needs exactly two burgers, so every other part is unneeded.
		Data.sCurrentBurgersGoal = 2;
		Data.sCurrentCheesesGoal = Data.sCurrentCucumberGoal = Data.sCurrentGreenSaladGoal = Data.sCurrentOnionGoal = Data.sCurrentTomatoGoal = 0;
		Data.sCurrentTip = 0f;
		Data.sCurrentBill = 0f;
		Data.SINGLE_TIP = 2f;
		Data.GetPartOfKind("burger_frame");
		// A needed burger adds its 2.5 price to the bill and SINGLE_TIP to the tip.
		Assert.Equal(2.5f, Data.sCurrentBill);
		Assert.Equal(2f, Data.sCurrentTip);
		Assert.True(Logged("[audio] play getRightPartSFX"));
		// An unneeded part zeroes the tip and leaves the bill as it is.
		Data.GetPartOfKind("onion_frame");
		Assert.Equal(0f, Data.sCurrentTip);
		Assert.Equal(2.5f, Data.sCurrentBill);
		Data.GetPartOfKind("onion_frame");
		Assert.Equal(0f, Data.sCurrentTip);
		Data.sCurrentTip = 1f;
		Data.GetPartOfKind("tomato_frame");
		Assert.Equal(0f, Data.sCurrentTip);
		Assert.Equal("Tip%0", Text("TipCounter"));
		Assert.False(Data.sIsRecipeDone);
		Data.GetPartOfKind("chili_frame_animate");
		Assert.Equal(0f, Data.sCurrentTip);
		// The second burger completes the recipe, giving a bill of 2 × 2.5 = 5.
		Data.GetPartOfKind("burger_frame");
		Assert.True(Logged("[audio] play getFinalPartSFX"));
		Assert.Equal(5f, Data.sCurrentBill);
		Assert.True(Data.sIsRecipeDone);

		// For frame number 3, 100 draws produce only these two kinds.
		string[] kinds = Enumerable.Range(0, 100).Select(i => Data.GetBurgerFrameNameByNumber(3)).Distinct().OrderBy(k => k).ToArray();
		Assert.Equal(new[] { "bread_top_frame", "cucumber_frame" }, kinds);
		Data.sCurrentBurgerRows = 25;
		// With 200 draws per row count, chili is absent at 25 rows and present at 26, which pins
		// the threshold.
		Assert.DoesNotContain("chili_frame_animate", Enumerable.Range(0, 200).Select(i => Data.GetBurgerFrameNameByNumber(7)));
		Data.sCurrentBurgerRows = 26;
		Assert.Contains("chili_frame_animate", Enumerable.Range(0, 200).Select(i => Data.GetBurgerFrameNameByNumber(7)));
	}

	[Fact]
	public void GoalConditionsAtTheirThresholds()
	{
		Load("InGameScene");
		Data.ResetGoalVarsAndFlags();
		Data.sCurrentLevel = 5;
		// Goal 8 flips from incomplete at level 5 to complete at level 6.
		Assert.False(Data.IsCurrentGoalComplete(8));
		Data.sCurrentLevel = 6;
		Assert.True(Data.IsCurrentGoalComplete(8));
		Assert.True(Logged("[flurry] Goal 8 is complete"));

		for (int i = 0; i < 6; i++) Data.GetPartOfKind("onion_frame");
		// Six onions leave goal 5 open, and the seventh completes it.
		Assert.False(Data.IsCurrentGoalComplete(5));
		Data.GetPartOfKind("onion_frame");
		Assert.True(Data.IsCurrentGoalComplete(5));
		Assert.False(Data.IsCurrentGoalComplete(2));
		Data.GetPartOfKind("onion_frame");
		Data.GetPartOfKind("onion_frame");
		Data.GetPartOfKind("chili_frame_animate");
		Assert.True(Data.IsCurrentGoalComplete(2));
		Assert.False(Data.IsCurrentGoalComplete(4));

		Data.sRealMetres = 50f;
		Assert.True(Data.IsCurrentGoalComplete(3));
		// Before the reset, goal 6 stays false at 50 metres. After ResetGoalVarsAndFlags it turns
		// true at 50, so it depends on state that the reset clears.
		Assert.False(Data.IsCurrentGoalComplete(6));
		Data.ResetGoalVarsAndFlags();
		Data.sRealMetres = 49f;
		Assert.False(Data.IsCurrentGoalComplete(6));
		Data.sRealMetres = 50f;
		Assert.True(Data.IsCurrentGoalComplete(6));
		Assert.False(Data.IsCurrentGoalComplete(0));
		Assert.False(Data.IsCurrentGoalComplete(31));
	}
}
