// The host's scenes, built as the Unity editor would wire them: only the objects the scripts use.
using UnityEngine;

public static class Scenes
{
	public static void Menus()
	{
		TopBarScript topBar = TopBar();
		StoreScript store = Add<StoreScript>("Store", false);
		store.topBar = topBar;
		MainMenu menu = Add<MainMenu>("MainMenu", true);
		topBar.MainMenu = menu.gameObject;
		menu.topBar = topBar;
		menu.StorePrefab = store.gameObject;
		menu.SigIn_Btn = Go("SignInButton", true, menu.transform);
		menu.btnPlay = Go("PlayButton", true, menu.transform);
		menu.uiCamera = Go("UICamera", false);
		menu.BootomBar = Tween(Go("BottomBar", true), new Vector3(0, -280, 0), new Vector3(0, -400, 0));
		menu.levelMap = LevelMap(topBar, store, null).gameObject;
	}

	/// <summary>The gameplay scene of the selected level, which the loading scene stands for.</summary>
	public static void Gameplay()
	{
		TopBarScript topBar = TopBar();
		StoreScript store = Add<StoreScript>("Store", true);
		store.topBar = topBar;

		PlayerScript player = Add<PlayerScript>("Player", false);
		player.controlScript = player.gameObject.AddComponent<PlayerController>();
		player.heartBeatSound = Add<AudioSource>("HeartBeat", true);
		player.BloodSplat = Go("BloodSplat", false);
		player.guns = new[] { Go("Gun", true, player.transform) };

		GameObject[] enemies = { Add<EnemyTerroristScript>("Terrorist", false).gameObject,
			Add<EnemyCommandoScript>("Commando", false).gameObject, Add<EnemyJeepScript>("Jeep", false).gameObject };
		if (PreferenceManager.getSelectedLevelNumber() == 5)
			Add<Level5>("Level5", true).enemies = enemies;
		else
		{
			Level1 level = Add<Level1>("Level1", true);
			level.enemies = enemies;
			level.Player = player.gameObject;
		}

		HudScript hud = Add<HudScript>("Hud", true);
		hud.unitDirection = Add<UnitDirection>("UnitDirection", true);
		hud.unitDirection.arrows = new[] { Go("Arrow", true, hud.unitDirection.transform) };
		hud.store = store;
		hud.aim = Go("Aim", true);
		hud.powers = new[] { Go("Power", true) };

		LevelCompleteFailScript result = Add<LevelCompleteFailScript>("LevelCompleteFailScript", false);
		Transform r = result.transform;
		hud.levelCompleteScreen = topBar.levelComplete = result.gameObject;
		result.hud = hud;
		result.player = player;
		result.topBar = topBar;
		result.rateUs = Add<RateUsScript>("RateUs", false, r);
		result.failSound = Add<AudioSource>("FailSound", true, r);
		result.completeSound = Add<AudioSource>("CompleteSound", true, r);
		result.Title = Add<TextMesh>("Title", true, r);
		result.CashText = Add<TextMesh>("Cash", true, r);
		result.CoinsText = Add<TextMesh>("Coins", true, r);
		result.PlayerHealthText = Add<TextMesh>("PlayerHealth", true, r);
		result.EnemyScoreText = Add<TextMesh>("EnemyScore", true, r);
		result.TankScoreText = Add<TextMesh>("TankScore", true, r);
		result.HelicopterScoreText = Add<TextMesh>("HelicopterScore", true, r);
		result.planeScoreText = Add<TextMesh>("PlaneScore", true, r);
		result.BossSocreText = Add<TextMesh>("BossScore", true, r);
		result.JeepScoreText = Add<TextMesh>("JeepScore", true, r);
		result.WinText = Add<TextMesh>("WinText", true, r);
		result.FailText = Add<TextMesh>("FailText", false, r);
		result.btnRetry = Go("RetryButton", false, r);
		result.btnContinue = Go("NextButton", true, r);
		result.levelUpScreen = Go("LevelUpScreen", false, r);
		result.txtLevelCount = Add<TextMesh>("LevelCount", true, result.levelUpScreen.transform);
		result.winMedal = Go("WinMedal", false, r);
		result.failMedal = Go("FailMedal", false, r);
		result.XpBar = Go("XpBar", true, r);
		result.xpPercent = Add<TextMesh>("XpPercent", true, r);
		Vector3 shown = new Vector3(0, 0, 0), hidden = new Vector3(-600, 0, 0);
		result.EnemiesStats = new[] { Tween(result.EnemyScoreText.gameObject, shown, hidden),
			Tween(result.HelicopterScoreText.gameObject, shown, hidden), Tween(result.JeepScoreText.gameObject, shown, hidden) };
		result.CashTween = Tween(result.CashText.gameObject, shown, hidden);
		result.CoinsTweens = Tween(result.CoinsText.gameObject, shown, hidden);
		result.XpBarTween = Tween(result.XpBar, shown, hidden);
		result.NextButton = Tween(result.btnContinue, shown, hidden);
		result.RetryButton = Tween(result.btnRetry, shown, hidden);
		result.LevelMap = LevelMap(topBar, store, result.gameObject).gameObject;

		LevelSwitchHandler handler = Add<LevelSwitchHandler>("LevelSwitchHandler", true);
		handler.player = player;
		handler.hud = hud;
		handler.levelStartingPositions = Many<Transform>("StartPosition", 4, true, 0);
		handler.levelTrainPoistionsPositions = Many<Transform>("TrainPosition", 4, true, 10);
		handler.levelSpawnManagers = Many<EnemySpawnManager>("SpawnManager", 4, false, 20);
		foreach (EnemySpawnManager manager in handler.levelSpawnManagers)
			manager.gameObject.tag = "SpawnManager";
		handler.Barricade = Many<BarricadeScript>("Barricade", 4, false, 30);
		handler.Barrels = Many<BarrelScript>("Barrel", 2, false, 40);
		handler.trains = Objects(Many<Transform>("Train", 4, false, 50));
		handler.trainsDestinations = Many<Transform>("TrainDestination", 4, true, 60);
		handler.StationTrains = Objects(Many<Transform>("StationTrain", 4, false, 70));
		handler.tutorial = Add<TutorialScript>("Tutorial", true);
		handler.tutorial.units = new[] { Go("TutorialUnit", false) };
		handler.trainSound = Add<AudioSource>("TrainSound", true);
		handler.dayNightCycle = Add<DayNightCycle>("DayNightCycle", true);
		handler.bloodPlanes = Go("BloodPlanes", true);
	}

	static TopBarScript TopBar()
	{
		TopBarScript topBar = Add<TopBarScript>("TopBar", true);
		topBar.btnBack = Go("BackButton", false, topBar.transform);
		topBar.xpBar = Go("TopBarXp", true, topBar.transform);
		topBar.cashText = Add<TextMesh>("TopBarCash", true, topBar.transform);
		topBar.coinsText = Add<TextMesh>("TopBarCoins", true, topBar.transform);
		return topBar;
	}

	/// <summary>The level map: 11 slots, each with its number, and the dot on the last one unlocked.</summary>
	static LevelSelection LevelMap(TopBarScript topBar, StoreScript store, GameObject levelCompletefail)
	{
		LevelSelection map = Add<LevelSelection>("LevelMap", false);
		map.topBar = topBar;
		map.store = store;
		map.levelCompletefail = levelCompletefail;
		map.levels = new GameObject[11];
		map.levelNumbers = new GameObject[11];
		for (int i = 0; i < 11; i++)
		{
			map.levels[i] = Go("Slot" + (i + 1), true, map.transform);
			map.levels[i].transform.localPosition = new Vector3(60 * i, 0, 0);
			map.levels[i].AddComponent<Collider>().enabled = false;
			map.levels[i].AddComponent<tk2dSprite>();
			TextMesh number = Add<TextMesh>("Number" + (i + 1), false, map.levels[i].transform);
			number.text = (i + 1).ToString();
			map.levelNumbers[i] = number.gameObject;
		}
		map.Dot = Go("Dot", false, map.transform);
		map.tweenObject = Tween(map.gameObject, new Vector3(-211.9f, 0, 0), new Vector3(-1000, 0, 0));
		return map;
	}

	static GameObject Go(string name, bool active, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		go.transform.parent = parent;
		return go;
	}

	static T Add<T>(string name, bool active, Transform parent = null) where T : Component, new()
	{
		return Go(name, active, parent).AddComponent<T>();
	}

	/// <summary>Count objects named name0, name1, ... with a T each, set apart along x.</summary>
	static T[] Many<T>(string name, int count, bool active, float y) where T : Component, new()
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++)
		{
			GameObject go = Go(name + i, active);
			go.transform.position = new Vector3(100 * (i + 1), y, 0);
			items[i] = go.GetComponent<T>() ?? go.AddComponent<T>();
		}
		return items;
	}

	static GameObject[] Objects(Transform[] transforms)
	{
		return System.Array.ConvertAll(transforms, t => t.gameObject);
	}

	static AnimateTweenUsingPositionArray Tween(GameObject go, Vector3 shown, Vector3 hidden)
	{
		AnimateTweenUsingPositionArray tween = go.AddComponent<AnimateTweenUsingPositionArray>();
		tween.positions = new[] { shown, hidden };
		go.transform.localPosition = hidden;
		return tween;
	}
}
