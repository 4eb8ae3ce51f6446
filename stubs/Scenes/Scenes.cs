// Stand-in for the Unity scenes and prefabs. Engine scenes are not written, so each scene here
// holds only the objects its scripts look up by name, the objects that carry the game's scripts,
// the wired inspector fields, the parents that visibility follows and the colliders where parts
// are caught. There is no art. The scene script object is made last, since Start runs in creation
// order.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>Registers every scene and prefab with the engine stand-in.</summary>
	public static void Register()
	{
		Engine.scenes["MainScene"] = MainScene;
		Engine.scenes["InGameScene"] = InGameScene;
		Engine.scenes["StoreScene"] = StoreScene;
		Engine.scenes["KidsModeScene"] = KidsModeScene;
		Engine.scenes["CareerScene"] = CareerScene;
		Engine.scenes["SettingMenuScene"] = SettingMenuScene;
		Engine.scenes["HelpScene"] = HelpScene;

		Engine.prefabs["Prefabs/sound_manager_prefab"] = () => Make("sound_manager_prefab", 0, 0, null, typeof(SoundManagerScript));
		Engine.prefabs["Prefabs/ghost_cloud_prefab"] = () => Make("ghost_cloud_prefab", 0, 0, null, typeof(exSprite), typeof(RemoveAfterOutOffScreenScript));
		Engine.prefabs["Prefabs/star_prefab"] = () => Make("star_prefab", 0, 0, null, typeof(exSpriteAnimation), typeof(exSprite), typeof(ParalaxByX), typeof(StarScript));
		Engine.prefabs["Prefabs/burger_queue_part"] = () => Make("burger_queue_part", 0, 0, null, typeof(exSpriteAnimation), typeof(BurgerQueuePart));
		Engine.prefabs["Prefabs/poof_effect_prefab"] = () => Poof("poof_effect_prefab");
		Engine.prefabs["Prefabs/poof_effect_cat_prefab"] = () => Poof("poof_effect_cat_prefab");
		Engine.prefabs["Prefabs/burger_missed_part"] = () => Make("burger_missed_part", 0, 0, null, typeof(exSpriteAnimation), typeof(BurgerMissedPart));
		Engine.prefabs["Prefabs/burger_drop_part"] = () =>
		{
			GameObject part = Make("burger_drop_part", 0, 0, null, typeof(exSpriteAnimation), typeof(BurgerDropPart));
			part.GetComponent<BurgerDropPart>().missedPart = (GameObject)Resources.Load("Prefabs/burger_missed_part");
			Box(part, 60, 30);
			return part;
		};
		Engine.prefabs["Prefabs/bad_item_prefab"] = () =>
		{
			GameObject item = Make("bad_item_prefab", 0, 0, null, typeof(exSpriteAnimation), typeof(BadItemScript));
			item.GetComponent<BadItemScript>().missedPart = (GameObject)Resources.Load("Prefabs/burger_missed_part");
			Box(item, 60, 40);
			return item;
		};
		Engine.prefabs["Prefabs/ICON_BURGER"] = () =>
		{
			GameObject icon = Make("ICON_BURGER", 0, 0, null, typeof(exScreenPosition), typeof(exSpriteAnimation), typeof(exSprite), typeof(BurgerIndicator));
			BurgerIndicator indicator = icon.GetComponent<BurgerIndicator>();
			indicator.currentLabel = Make("IconCounterLabel", 20, -20, icon.transform, typeof(exSpriteFont)).GetComponent<exSpriteFont>();
			indicator.currentCheck = Make("IconCheck", 20, -20, icon.transform, typeof(exSprite)).GetComponent<exSprite>();
			return icon;
		};
	}

	static GameObject Make(string name, float x, float y, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0f);
		go.transform.parent = parent;
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	static GameObject Visible(string name, float x, float y, Transform parent = null)
	{
		return Make(name, x, y, parent, typeof(MeshRenderer));
	}

	static GameObject Label(string name, float x, float y, Transform parent = null)
	{
		return Make(name, x, y, parent, typeof(exSpriteFont));
	}

	static void Box(GameObject go, float width, float height)
	{
		go.AddComponent<BoxCollider>().size = new Vector3(width, height, 10f);
	}

	static GameObject Poof(string name)
	{
		GameObject poof = Make(name, 0, 0, null, typeof(exSpriteAnimation), typeof(RemoveAfterOutOffScreenScript));
		poof.GetComponent<exSpriteAnimation>().Play("poof_frames");
		return poof;
	}

	static void Camera()
	{
		GameObject camera = Make("Main_Camera", 0, 0, null, typeof(Camera), typeof(CameraSettingScript));
		camera.transform.position = new Vector3(0f, 0f, -100f);
	}

	static void MainScene()
	{
		Camera();
		Make("GameLogo", 0, 300, null, typeof(exSprite));
		Make("Gift_sprite", 300, 130, null, typeof(exSprite));
		Make("Gift_notification", 330, 160, null, typeof(exSprite));
		Make("Gift_animation", 300, 130, null, typeof(exSpriteAnimation));
		Label("KidModeLabel", 0, 200);
		Make("HintAnimationGameObject", 0, -150, null, typeof(exSpriteAnimation));
		Label("HighScoreLabel", 0, 120);
		Label("TapToPlayHInt", 0, 0);
		GameObject loader = Make("AdConfigLoader", 0, 0, null, typeof(AdConfigLoader));
		loader.GetComponent<AdConfigLoader>().adConfigXmlData = Resources.Load("TextAssets/adConfig", typeof(TextAsset)) as TextAsset;
		Make("LocalNotifications", 0, 0, null, typeof(LocalNotificationsOperations));
		Make("MainScreenScriptObject", 0, 0, null, typeof(MainScreenScript));
	}

	static void InGameScene()
	{
		Camera();
		Make("SkyCover", 0, 0, null, typeof(exSpriteBorder)).transform.position = new Vector3(0f, 0f, 500f);
		GameObject space = Make("BlackSpaceBorder", 0, 6000, null, typeof(exSpriteBorder), typeof(SpaceBorderScript));
		space.GetComponent<exSpriteBorder>().height = 2048f;
		Make("Moon", 0, 9000, null, typeof(exSprite));
		Make("SpaceMan", 100, 7000, null, typeof(exSprite), typeof(ParalaxByX), typeof(SpaceManScript));
		Make("Planet_1", -200, 6500, null, typeof(exSpriteAnimation), typeof(exSprite), typeof(ParalaxByX), typeof(PlanetScript));
		Make("Planet_2", 200, 8000, null, typeof(exSpriteAnimation), typeof(exSprite), typeof(ParalaxByX), typeof(PlanetScript));
		Make("Chief_1", -250, -400, null, typeof(exSprite), typeof(ChiefScript));
		Make("Chief_2", 250, -400, null, typeof(exSprite), typeof(ChiefScript));

		GameObject burger = Make("burger_main_part", 0, -300, null, typeof(exSpriteAnimation), typeof(BurgerMainPart));
		burger.GetComponent<exSpriteAnimation>().Play("bread_bottom_frame");
		Box(burger, 110, 30);
		GameObject flames = Visible("Flames", 0, -340, burger.transform);
		Make("Flame_1", -30, -340, flames.transform, typeof(exSprite), typeof(FlameScript));
		Make("Flame_2", 30, -340, flames.transform, typeof(exSprite), typeof(FlameScript));
		Make("QueueLayer", 0, 0, null);
		Make("Spawner", 0, 0, null, typeof(SpawnerScript), typeof(SpawnerBadItmesScript));
		GameObject enemy = Make("Enemy", -1000, 0, null, typeof(exSpriteAnimation), typeof(exSprite), typeof(EnemyScript));
		Box(enemy, 80, 50);

		Hud("BillCounter", 100, 40);
		Hud("TipCounter", 100, 80);
		Hud("MoneyCounter", 600, 40);
		Hud("OrderCounter", 600, 80);
		Hud("-==ALTIMETER_LABEL==-", 60, 980);
		Make("-==HEARTS_COUNTER==-", 0, 0, null, typeof(exSpriteAnimation), typeof(exScreenPosition), typeof(AutoArangeScript));
		Make("HitIndicator", 0, 0, null, typeof(exSpriteBorder), typeof(HitIndicatorScript));

		GameObject order = Make("-==ORDER_HOLDER==-", 0, 100, null, typeof(exSpriteBorder));
		order.GetComponent<exSpriteBorder>().height = 500f;
		Label("-==ORDER_NEW_LABEL==-", 0, 300, order.transform);
		Label("-==ORDER_UP_LABEL==-", 0, 300, order.transform);
		Label("-==ORDER_FAILED_LABEL==-", 0, 300, order.transform);
		Label("-==ORDER_TIP_COUNTER==-", 0, -100, order.transform);
		Label("-==ORDER_TOTAL_COUNTER==-", 0, -150, order.transform);
		Make("-==ORDER_CHARACTER==-", 150, 200, order.transform, typeof(exSpriteAnimation), typeof(OrderCharacterScript));
		Label("-==TAP_TO_CONTINUE==-", 0, -200, order.transform);
		Make("-==HIGH_SCORE_MARK==-", 200, -150, order.transform, typeof(exSprite));
		foreach (string part in new[] { "BURGER", "CHEESE", "TOMATO", "CUCUMBER", "GREENSALAD", "ONION" })
		{
			GameObject icon = Make("ORDER_MENU_" + part + "_ICON", 0, 0, order.transform, typeof(exSprite), typeof(OrderIconScript));
			icon.GetComponent<OrderIconScript>().iconCounter = Label("ORDER_MENU_" + part + "_COUNTER", 60, 0, icon.transform).GetComponent<exSpriteFont>();
		}

		GameObject dialog = Make("SaveMeDialog", 0, 0, null, typeof(exSpriteBorder));
		Label("SaveMeLabel", 0, 100, dialog.transform);
		Label("SaveMeAllHeartsLabel", 0, 30, dialog.transform);
		Label("connectionLabel", 0, 0);
		Make("Loading Indicator", 0, -60, null, typeof(exSprite), typeof(LoadingIndicagtorScript));
		Make("PigMoneyBox", 0, -150, null, typeof(exSprite));
		Make("SingleCoin", 0, 130, null, typeof(exSprite), typeof(CoinScript));

		GameObject goals = Make("-==GOALS_HOLDER==-", 0, 50, null, typeof(exSpriteBorder));
		Label("-==GOALS_LABEL==-", 0, 300, goals.transform);
		for (int i = 1; i <= 3; i++)
		{
			GameObject baner = Make("-==GOAL_BANER_" + i + "==-", 0, 250 - 110 * i, goals.transform, typeof(exSprite), typeof(GoalBanerScript));
			GoalBanerScript script = baner.GetComponent<GoalBanerScript>();
			script.BANER_TAG = i;
			script.banerIcon = Make("GoalBanerIcon_" + i, -220, 250 - 110 * i, baner.transform, typeof(exSpriteAnimation));
			script.banerLabel = Label("GoalBanerLabel_" + i, 40, 250 - 110 * i, baner.transform).GetComponent<exSpriteFont>();
		}
		Label("-==TIP_MULTYPLIER_COUNTER==-", 200, -150, goals.transform);
		Make("-==GOAL_PROGRESS_BAR==-", -50, -150, goals.transform, typeof(exSpriteAnimation));
		Label("-==TAP_TO_CONTINUE_GOALS==-", 0, -250, goals.transform);

		Make("InGameScriptObject", 0, 0, null, typeof(InGameSceneScript));
	}

	// HUD labels keep a designed screen position that AutoArangeScript scales at start.
	static void Hud(string name, float screenX, float screenY)
	{
		GameObject hud = Make(name, screenX - 384, 512 - screenY, null, typeof(exSpriteFont), typeof(exScreenPosition), typeof(AutoArangeScript));
		hud.GetComponent<exScreenPosition>().x = screenX;
		hud.GetComponent<exScreenPosition>().y = screenY;
	}

	static void StoreScene()
	{
		Camera();
		Label("StoreLabel", 0, 420);
		Label("connectionLabel", 0, 0);
		Make("PuchaseIndicator", 0, -60, null, typeof(exSprite));
		Make("Loading Indicator", 0, -60, null, typeof(exSprite), typeof(LoadingIndicagtorScript));
		Label("TotalSaveMeLabel", -60, 330);
		Label("heartsCounterLabel", 100, 330);
		Make("heartIcon", 60, 330, null, typeof(exSprite));
		Make("StoreSceneScriptObject", 0, 0, null, typeof(StoreSceneScript));
	}

	static void KidsModeScene()
	{
		Camera();
		Label("descriptionLabel", 0, 150);
		Make("PuchaseIndicator", 0, -200, null, typeof(exSprite));
		Make("Loading Indicator", 0, -200, null, typeof(exSprite), typeof(LoadingIndicagtorScript));
		Label("priceLabel", 0, -360);
		Make("KidsModeScriptObject", 0, 0, null, typeof(KidsModeSceneScript));
	}

	static void CareerScene()
	{
		Camera();
		Label("CareerLabel", 0, 420);
		string[] names = { "PositionLabel", "WagesLabel", "WorkTimeLabel", "OrdersLabel", "BestBurgerLabel", "HighestBurgerLabel" };
		for (int i = 0; i < names.Length; i++) Label(names[i], 0, 300 - 70 * i);
		Make("CareerSceneScriptObject", 0, 0, null, typeof(CareerSceneScript));
	}

	static void SettingMenuScene()
	{
		Camera();
		Label("settingLabel", 0, 420);
		Label("soundLabel", 0, 330);
		Label("tiltSettingLabel", 0, 0);
		Label("languageLabel", 0, -130);
		Label("currentLangLabel", 0, -220);
		Label("restorePurchaseLabel", 0, -300);
		Make("SettingMenuScriptObject", 0, 0, null, typeof(SettingMenuSceneScript));
	}

	static void HelpScene()
	{
		Camera();
		Label("PreviousLabel", -250, -300);
		Label("NextLabel", 250, -300);
		GameObject mask = Make("ClipingMask", 0, 100, null, typeof(exSprite));
		Make("Screenshots", 0, 150, mask.transform, typeof(exSpriteAnimation));
		Label("HelpText", 0, -100, mask.transform);
		Make("Pages", 0, -380, null, typeof(exSpriteAnimation));
		Make("HelpSceneScriptObject", 0, 0, null, typeof(HelpSceneScript));
	}
}
