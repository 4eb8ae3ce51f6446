using System;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset world with a fresh PlayerPrefs folder and drives the game the way
/// the driver does: load a scene, tap, wait, answer an alert.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Scenes.Register();
		Restart();
	}

	public void Dispose()
	{
		Assert.DoesNotContain(Engine.log, l => l.StartsWith("EXCEPTION"));
		if (Directory.Exists(data)) Directory.Delete(data, true);
	}

	/// <summary>A new launch on the same saved data; the ad config points at no file, so no host is asked.</summary>
	protected void Restart(string adConfigUrl = "file:///no/such/ad-config.plist")
	{
		Engine.Reset(data, 7);
		MyData.instance.AndroidAdConfigURL = adConfigUrl;
	}

	protected void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	protected static void Wait(float seconds) { Engine.Run(seconds); }

	/// <summary>Runs frames until every download has finished: they run on real time, not on frames.</summary>
	protected static void WaitForDownloads()
	{
		for (int i = 0; i < 5000 && Engine.downloading; i++) { System.Threading.Thread.Sleep(1); Engine.Frame(); }
		Engine.Frame();
	}

	protected static void Tap(float x, float y)
	{
		Input.Tap(x, y);
		Engine.Frame();
	}

	protected static void Escape()
	{
		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
	}

	protected static void Answer(string button)
	{
		Assert.True(EtceteraAndroid.answerAlert(button), "no open alert with " + button);
		Engine.Frame();
	}

	/// <summary>Taps the middle of the visible control showing this sprite.</summary>
	protected static void TapControl(string sprite)
	{
		UITouchableControl c = Control(sprite);
		Assert.NotNull(c);
		Tap(c.x + c.width / 2f, Screen.height - (c.y + c.height / 2f));
	}

	/// <summary>Taps a control, or presses Escape when sprite is null, and checks the scene it leads to.</summary>
	protected static void GoTo(string sprite, string scene)
	{
		if (sprite == null) Escape();
		else TapControl(sprite);
		Wait(0.5f);
		Assert.Equal(scene, Scene);
	}

	protected static UITouchableControl Control(string sprite)
	{
		return UITouchableControl.controls.LastOrDefault(c => !c.hidden && c.sprite == sprite);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static string Text(string name) { return Find(name).GetComponent<exSpriteFont>().text; }

	protected static bool Shown(string name) { return Find(name).renderer.enabled; }

	protected static bool Logged(string fragment) { return Engine.log.Any(l => l.Contains(fragment)); }

	protected static string Scene { get { return Engine.sceneName; } }

	protected static MyData Data { get { return MyData.instance; } }

	/// <summary>Main menu, tap to play, through the goals screen to an accepted order with the burger flown up.</summary>
	protected void StartOrder()
	{
		if (Scene != "MainScene") Load("MainScene");
		Tap(384, 600);
		Wait(0.5f);
		Assert.Equal("InGameScene", Scene);
		if (Data.sCurrentLevel == 1)
		{
			Tap(384, 600);
		}
		Wait(1.2f);
		Tap(384, 600);
		Wait(1.5f);
		Assert.True(Data.sIsNewOrderAccept);
	}

	/// <summary>Takes the spawners and the enemy away, so only the parts a test drops fall.</summary>
	protected static void Quiet()
	{
		UnityEngine.Object.Destroy(Find("Spawner"));
		UnityEngine.Object.Destroy(Find("Enemy"));
		Engine.Frame();
	}

	/// <summary>Drops a prefab just above the burger and returns it after its Start has picked its kind.</summary>
	protected static GameObject DropAboveBurger(string prefab)
	{
		Vector3 burger = Find("burger_main_part").transform.position;
		GameObject item = UnityEngine.Object.Instantiate(Resources.Load(prefab)) as GameObject;
		item.transform.position = new Vector3(burger.x, burger.y + 60f, 0f);
		if (item.GetComponent<BurgerDropPart>() != null) item.GetComponent<BurgerDropPart>().speed = 200f;
		else item.GetComponent<BadItemScript>().speed = 200f;
		Engine.Frame();
		return item;
	}

	protected static string Kind(GameObject item) { return item.GetComponent<exSpriteAnimation>().clip; }

	/// <summary>Drops items until one of the wanted kind falls on the burger; the others are taken away unseen.</summary>
	protected static GameObject DropOfKind(string prefab, Func<string, bool> wanted)
	{
		for (int tries = 0; tries < 400; tries++)
		{
			GameObject item = DropAboveBurger(prefab);
			if (wanted(Kind(item))) return item;
			UnityEngine.Object.Destroy(item);
			Engine.Frame();
		}
		throw new Exception("no wanted item fell");
	}

	protected static string CatchPart(Func<string, bool> wanted)
	{
		GameObject part = DropOfKind("Prefabs/burger_drop_part", wanted);
		string kind = Kind(part);
		Wait(0.3f);
		Assert.False(part);
		return kind;
	}

	/// <summary>Catches every needed part, then the top bun, which completes the order.</summary>
	protected static void CompleteOrder()
	{
		while (!Data.sIsRecipeDone) CatchPart(Needed);
		CatchPart(kind => kind == "bread_top_frame");
		Wait(6f);
	}

	protected static bool Needed(string kind)
	{
		switch (kind)
		{
			case "burger_frame": return Data.sCurrentBurgersGoal > 0;
			case "cheese_frame": return Data.sCurrentCheesesGoal > 0;
			case "cucumber_frame": return Data.sCurrentCucumberGoal > 0;
			case "greensalat_frame": return Data.sCurrentGreenSaladGoal > 0;
			case "onion_frame": return Data.sCurrentOnionGoal > 0;
			case "tomato_frame": return Data.sCurrentTomatoGoal > 0;
		}
		return false;
	}

	/// <summary>The kids mode purchase, approved by this test on the billing stand-in.</summary>
	protected void BuyKidsMode()
	{
		Load("KidsModeScene");
		GoogleIAB.approveForTest(Data.pKidsMode);
		Tap(384, 150);
		Wait(0.5f);
		Assert.Equal("MainScene", Scene);
		Assert.Equal(MyData.GameMode.kKids, Data.sCurrentGameMode);
	}
}
