/*
 * Checks the main menu's work at launch and its buttons. The ad config comes from a downloaded
 * plist, or from the bundled one when the download fails or is not XML. The three reminders are
 * rescheduled on each launch. The control toggle, rate, gift and quit alert are driven through the
 * GameTest helpers, with results read from MyData, PlayerPrefs and the engine log.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Prime31;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void Job02_AdConfigComesFromTheDownloadOrElseTheBundledPlist()
	{
		// Points the ad config URL at the test's own plist, so the download succeeds without
		// asking any host; its values differ from the bundled ones checked further down.
		Restart(new Uri(Path.Combine(AppContext.BaseDirectory, "Data", "adConfig.plist")).AbsoluteUri);
		Load("MainScene");
		WaitForDownloads();
		Assert.False(Data.IS_ADS_ENABLE);
		Assert.Equal("false", PlayerPrefs.GetString("EnableAds"));
		Assert.Equal(new[] { 5, 40, 60 }, new[] { Data.adConfigNumberOfClick, Data.adConfigChartboostPercent, Data.adConfigTapForTapPercent });

		// The default Restart URL names no file, so the download fails and logs an ERROR line, ads
		// are enabled and the bundled values 3, 70 and 30 apply.
		Restart();
		Load("MainScene");
		WaitForDownloads();
		Assert.True(Logged("ERROR: "));
		Assert.True(Data.IS_ADS_ENABLE);
		Assert.Equal(new[] { 3, 70, 30 }, new[] { Data.adConfigNumberOfClick, Data.adConfigChartboostPercent, Data.adConfigTapForTapPercent });
	}

	[Fact]
	public void AdConfig_ADownloadThatIsNoXmlFallsBackToTheBundledPlist()
	{
		string junk = Path.Combine(data, "junk.plist");
		Directory.CreateDirectory(data);
		File.WriteAllText(junk, "not xml");
		// A file that exists but is not XML is downloaded without error, so this checks the parse
		// failure path and not the missing-file path.
		Restart(new Uri(junk).AbsoluteUri);
		Load("MainScene");
		WaitForDownloads();
		Assert.True(Logged("Wrong xml"));
		Assert.Equal(new[] { 3, 70, 30 }, new[] { Data.adConfigNumberOfClick, Data.adConfigChartboostPercent, Data.adConfigTapForTapPercent });
	}

	[Fact]
	public void Job03_RemindersAreRescheduledOnEveryLaunch()
	{
		Load("MainScene");
		int[] first = { PlayerPrefs.GetInt("Notif_1_id"), PlayerPrefs.GetInt("Notif_2_id"), PlayerPrefs.GetInt("Notif_3_id") };
		// Each scheduled reminder logs its delay in seconds; dividing by 86400 and rounding gives
		// whole days, so 259200 s counts as 3.
		int[] days = Engine.log.Where(l => l.StartsWith("[notification] #"))
			.Select(l => (int)Math.Round(long.Parse(Regex.Match(l, @"in (\d+) s").Groups[1].Value) / 86400.0)).ToArray();
		Assert.Equal(new[] { 3, 5, 7 }, days);

		Restart();
		Load("MainScene");
		foreach (int id in first) Assert.True(Logged("[notification] cancelled #" + id));
		int[] second = { PlayerPrefs.GetInt("Notif_1_id"), PlayerPrefs.GetInt("Notif_2_id"), PlayerPrefs.GetInt("Notif_3_id") };
		Assert.Equal(second.OrderBy(i => i), EtceteraAndroid.notifications.OrderBy(i => i));
		// The new ids must all be above the old ones, so a relaunch never reuses a cancelled
		// reminder id.
		Assert.True(second.Min() > first.Max());
	}

	[Fact]
	public void Job20_ToggleRateGiftAndTheQuitAlert()
	{
		Load("MainScene");
		TapControl("hb_touch_control.png");
		Assert.False(Data.sIsTouchControl);
		Assert.Equal("false", PlayerPrefs.GetString("TouchFlag"));
		Assert.Equal("TiltSpriteFrameAnimation", Find("HintAnimationGameObject").GetComponent<exSpriteAnimation>().clip);
		Wait(0.5f);
		Assert.Equal(1f, Find("HintAnimationGameObject").transform.localScale.x);
		Wait(3.5f);
		Assert.Equal(0f, Find("HintAnimationGameObject").transform.localScale.x);
		Restart();
		Load("MainScene");
		Assert.False(Data.sIsTouchControl);
		Assert.Equal("hb_tilt_control.png", Control("hb_tilt_control.png").sprite);

		TapControl("hb_rate_me.png");
		Assert.True(Logged("[open url] " + Data.androidRateMeURL));
		Wait(2f);
		TapControl("hb_gift_button.png");
		Assert.True(Logged("[ads] interstitial requested"));
		Assert.Equal("MainScene", Scene);

		Escape();
		Answer("NO");
		Assert.False(Engine.quitRequested);
		Escape();
		Answer("QUIT");
		Assert.True(Engine.quitRequested);
	}
}
