/*
 * Drives the end-of-level results panel. Enabling the panel tears down gameplay state, scales the
 * panel in, and calls setValues, which computes the cash and coin rewards from global Constants.
 * setValues then branches on success or failure, credits the rewards and XP, and starts the stats
 * animations. Timed Invoke calls chain the rest: the ad at 2.5 s, the XP count-up at 2.2 s, then
 * setBar, which may show the level-up screen. OnRetry reloads through the loading scene. OnNext
 * slides the stats out and then brings in the level map.
 */
using UnityEngine;

public class LevelCompleteFailScript : MonoBehaviour
{
	public static event System.Action OnContinuePressed;

	public RateUsScript rateUs;
	public HudScript hud;
	public PlayerScript player;
	public AudioSource failSound;
	public AudioSource completeSound;
    EnemySpawnManager spawnManager;

	public TextMesh Title;
	public TextMesh CashText;
	public TextMesh CoinsText;
    public TextMesh PlayerHealthText;
	public TextMesh EnemyScoreText;
	public TextMesh TankScoreText;
	public TextMesh HelicopterScoreText;
    public TextMesh planeScoreText;
	public TextMesh BossSocreText;
    public TextMesh JeepScoreText;

	public TextMesh WinText;
	public TextMesh FailText;

	public GameObject btnRetry;
	public GameObject btnContinue;

	public GameObject levelUpScreen;
	public TextMesh txtLevelCount;

	public GameObject LevelMap;

	public TopBarScript topBar;

	public AnimateTweenUsingPositionArray[] EnemiesStats;
	public AnimateTweenUsingPositionArray CashTween;
	public AnimateTweenUsingPositionArray CoinsTweens;
	public AnimateTweenUsingPositionArray NextButton;
	public AnimateTweenUsingPositionArray RetryButton;
	public AnimateTweenUsingPositionArray XpBarTween;

	public GameObject winMedal;
	public GameObject failMedal;
	public GameObject XpBar;
	public TextMesh xpPercent;

	Vector3 currentScale;
	bool IslevelFail = true;

	/// <summary>
	/// These starting values are overwritten by setValues every time the panel is enabled.
	/// </summary>
	int Cash = 200;
	int Coins = 3;
	int PlayerHealth = 100;
	int EnemyScore = 20;
	int TankScore = 3;
	int HelicopterScore = 2;

	void Start()
	{
	}

	void OnEnable()
	{
		hud.unitDirection.disableAll();

		// Destruct missions keep their units; all other mission types recycle them before results
		// are shown.
		if (Constants.currentMissionType != Constants.MissionType.Destruct)
		{
			Constants.RecycleAllUnits();
		}
		if (player.controlScript.currentZoomState == PlayerController.ZoomState.ZOOMED)
		{
			player.controlScript.ZoomAim();
		}
		topBar.gameObject.SetActive(true);
		topBar.updateBars();
		topBar.btnBack.SetActive(false);

		Methods.stopSound(player.heartBeatSound);
		player.BloodSplat.SetActive(false);
		Constants.isLevelUp = false;
        // The panel starts at zero scale and grows to full size over 0.25 s with an overshoot
        // ease. Estimated time lets the tween run even when the time scale is paused.
        transform.localScale = Vector3.zero;
        LeanTween.scale(gameObject, Vector3.one, 0.25f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);

        // The untouchable counter rises only on levels where the player was never hit.
        // Achievements unlock when the counter equals exactly 1, 5, 10 or 50.
        if (!Constants.isGotHit)
        {
            PreferenceManager.upgradeUntouchable(1);
            int level = PreferenceManager.getUntouchable();
            switch(level)
            {
                case 1: PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_UNTOUCHABLE_1");
                    break;
                case 5: PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_UNTOUCHABLE_5");
                    break;
                case 10: PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_UNTOUCHABLE_10");
                    break;
                case 50: PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_UNTOUCHABLE_50");
                    break;
            }
        }
        setValues();
        Constants.isKillShot = false;
		Constants.totalEnemies = 0;
		Constants.totalSpawn = 0;
		Constants.Current_Scene = Constants.Android_Scene.LEVELFAILCOMPLETE;

		//rate us popup initalization
		if (!PreferenceManager.HasRatedUs)
		{
			Constants.RATEUS_COUNTER++;
			// setValues has already replaced isLevelUp by this point, so a level-up suppresses the
			// popup. In that case the counter is set to 2. For example, with SHOW_RATEUS_VALUE 3
			// and no level-up, the popup appears on counts 3, 6, 9 and so on.
			if ((Constants.RATEUS_COUNTER%Constants.SHOW_RATEUS_VALUE)==0)
			{
				if (!Constants.isLevelUp)
				{
					rateUs.gameObject.SetActive(true);
				}
				else
				{
					Constants.RATEUS_COUNTER = 2;
				}
			}
		}  
        
	}
    private void ShowMopub()
    {
		Debug.Log ("****************AdMobShow");
        AdManager.ShowPHContent("level_complete");
    }
    void setValues()
	{
        // Invoke runs on scaled time, so the ad call fires 2.5 s of running game time after the
        // panel opens.
        Invoke("ShowMopub", 2.5f);
		float Health = player.getHealth();

		// The spawn manager is looked up by tag. An object tagged SpawnManager with an
		// EnemySpawnManager component must exist.
		spawnManager = GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();

		// Stage completion cash is added only on success. For example, a killBonus of 150 with
		// completion cash of 500 gives 650 on a win and 150 on a loss.
		Cash = Constants.killBonus + (Constants.isGameOver?0:spawnManager.getLevelManager().calculateStageCompletionCash());
		Debug.Log("Total Coins By HeadSHots"+Constants.totalCoinsByHeadShots);
		// Coins are the health-based stage bonus plus the headshot coins. The fail branch below
		// resets them to zero.
		Coins = spawnManager.getLevelManager().calculateStagebonus(Health)+Constants.totalCoinsByHeadShots;


		CashText.text = Cash.ToString();
		CoinsText.text = Coins.ToString();

		// The clamp affects only the displayed health; Coins was already computed from the raw
		// value.
		if (Health<0)
			Health = 0f;
		PlayerHealthText.text = Health.ToString();

		if (Constants.isGameOver)
		{
            Constants.eventRegistrationString += ":LevelFail";
            SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.eventRegistrationString);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Fail");
            Methods.playSound(failSound);
			failMedal.SetActive(true);
			winMedal.SetActive(false);
			Coins = 0;
			Title.text = "LEVEL FAILED";
			WinText.gameObject.SetActive(false);
			btnRetry.SetActive(true);
			LeanTween.moveLocalY(btnRetry,-141,1).setUseEstimatedTime(true);
			btnContinue.SetActive(false);
			FailText.gameObject.SetActive(true);
			// The text is written again because Coins was zeroed after the first write above.
			CoinsText.text = Coins.ToString();
		}
		else
		{
            Constants.eventRegistrationString += ":LevelComplete";
            SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.eventRegistrationString);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Success");

			
            PreferenceManager.MissionTypeCounter++;
            Methods.playSound(completeSound);
            
            PlayServicesManager.SubmitScore(PreferenceManager.getLevelNumber(), "YOUR_LEADERBOARD_ID_STAGE_COMPLETED");
			winMedal.SetActive(true);
			failMedal.SetActive(false);
		}

		// XP is credited from the kill tally, and the tally is then cleared so the next level
		// counts from zero.
		STATCONSTANTS.calculateAndSaveXp(LMC.g_enemiesKilled,0);
		LMC.g_enemiesKilled = 0;
		// The result is read later by setBar, to show the level-up screen, and by the rate-us
		// check in OnEnable.
		Constants.isLevelUp = STATCONSTANTS.updateXpLevel();
        updateXp();

		// Rewards are credited before the top bar refreshes, so the bars show the new totals.
		PreferenceManager.incrementPlayerCoins(Coins);
		PreferenceManager.incrementPlayerCash(Cash);
		topBar.updateBars();
        setEnemyDetail();
		topBar.updateCashAndGems();
		setSpawnOff();
	}

	void ShowLevelUp()
	{
		levelUpScreen.SetActive(true);
		int level = PreferenceManager.getXpLevel();
		txtLevelCount.text = level.ToString();
		Constants.eventRegistrationString = ":LevelUp";
		SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.eventRegistrationString);
	}
	void updateXp()
	{
	}
	void setEnemyDetail()
	{
		if (Constants.isGameOver)
		{
			// On failure the game is resumed and then paused again 5 s later through pauseAgain.
			// The Invoke-driven steps (animateXpTween at 2.2 s and the ad at 2.5 s) fire inside
			// that window.
			Methods.resumeGame();
			Invoke("pauseAgain", 5f);
		}

		for (int i = 0; i < EnemiesStats.Length; i++)
		{
			// Rows are staggered by 0.2 s each, so row 0 starts at once and row 4 starts after 0.8
			// s.
			EnemiesStats[i].MoveToPostion(0, false,i/5f);
		}
		// Timed missions show raw kill counts, including tanks and planes. All other missions show
		// kills out of totals, and their tank and plane texts are not written.
		if (Constants.currentMissionType == Constants.MissionType.Timed)
		{
			EnemyScoreText.text = Constants.kill_count_male.ToString();
			TankScoreText.text = Constants.kill_count_tank.ToString();
			HelicopterScoreText.text = Constants.kill_count_Fat.ToString();
			planeScoreText.text = Constants.kill_count_plane.ToString();
			JeepScoreText.text = Constants.kill_count_Female.ToString();
		}
		else
		{

			if(PreferenceManager.getLevelNumber()==1)
			{
				// Level 1 uses a fixed total of 6 instead of total_count_male.
				EnemyScoreText.text = Constants.kill_count_male +"/6";
			}
			else
			{
                EnemyScoreText.text = Constants.kill_count_male + "/" + Constants.total_count_male;
			}

			HelicopterScoreText.text = Constants.kill_count_Fat + "/" + Constants.total_count_fat;
            JeepScoreText.text = Constants.kill_count_Female + "/" + Constants.total_count_female;
		}

		// Every tenth level counts as a boss level. For example, level 20 shows "1/1" on a win and
		// "0/1" on a loss; other levels show "0/0".
		if (PreferenceManager.getLevelNumber() % 10 == 0)
		{
			if(Constants.isGameOver)
			{
				BossSocreText.text = "0/1";
			}
			else
			{
				BossSocreText.text = "1/1";
			}
		}
		else
		{
			BossSocreText.text = "0/0";
		}
		CashTween.MoveToPostion(0,false,1.3f);
		CoinsTweens.MoveToPostion(0,false,1.3f);
		XpBarTween.MoveToPostion(0,false,1.3f);

        Invoke("animateXpTween", 2.2f);
		// The text starts at 0 so that animateXpTween can count it up.
		xpPercent.text = "0";
		if (Constants.isGameOver)
		{
			RetryButton.MoveToPostion(0, false, 2f);
		}
		else
		{
			NextButton.MoveToPostion(0, false, 2f);
		}
	}

	void animateXpTween()
	{
		
		// The top bar's XP bar was refreshed in setValues, so its x scale is the target fill. An x
		// of 0.42 animates the percent text from 0 to 42.
		currentScale = topBar.xpBar.transform.localScale;
        Methods.AnimateText(this, xpPercent, 0, System.Convert.ToInt32(currentScale.x*100), 1f);
        Methods.AnimateText(this, CoinsText, 0, Coins, 1f);
		Methods.AnimateText(this, CashText, 0,Cash, 1f);
		// The bar collapses to zero width and grows back to the target over 1 s. When the tween
		// completes, it calls setBar.
		XpBar.transform.localScale = new Vector3(0,currentScale.y,currentScale.z);
		LeanTween.scale(XpBar, currentScale, 1f).setUseEstimatedTime(true).setOnComplete(setBar);
		LeanTween.scale(xpPercent.gameObject, new Vector3(1f,3f,1), 0.5f).setLoopCount(2);
	}
    private void setBar()
    {
        LeanTween.scale(xpPercent.gameObject, new Vector3(1f, 1f, 1), 0.25f).setUseEstimatedTime(true);
        // Snapping to the exact target keeps the bar correct in case the tween stopped short.
        XpBar.transform.localScale = currentScale;
        if (Constants.isLevelUp)
        {
            Invoke("ShowLevelUp", 0f);
        }
    }
	void pauseAgain()
	{
		Methods.pauseGame();
	}

	/// <summary>
	/// The ad call comes before the energy check, so it runs on both paths. Without energy the
	/// player goes to the menu and no energy is consumed.
	/// </summary>
	public void OnRetry()
	{
		Constants.isIntro = true;
        AdManager.ShowMopUbAd();
		if (!EnergyHandler.Instance.isEnergyAvailable())
		{
			Debug.Log("Not Enough Energy");
			Constants.Current_Scene = Constants.Android_Scene.MENU;
			Methods.LoadScene("Menus");
			return;
		}

		Constants.UNITS_IN_SCENE = 0;
		EnergyHandler.Instance.consumeEnergyForLevel();
		Constants.isGotHit = false;
        Constants.IsStoreFirstTime = true;
		// Global game state is reset before the loading scene starts the level again.
		Constants.reset();
        Methods.resumeGame();
		Constants.Current_Scene = Constants.Android_Scene.LOADING;
		AdManager.LoadMopubAd();
        Methods.LoadScene("LoadingScene");
	}

	public void OnNext()
	{
		AdManager.ShowMopUbAd();
		resetanimations();
        Methods.resumeGame();
		Constants.UNITS_IN_SCENE = 0;

        
		// The stats slide out first, and 3 s later loadLevelMap hides this panel.
		Invoke("loadLevelMap", 3f);
	}

	void resetanimations()
	{
		for (int i = 0; i < EnemiesStats.Length; i++)
		{
			EnemiesStats[i].MoveToPostion(1, false, i / 5f);
		}
		CashTween.MoveToPostion(1, false, 1.3f);
		CoinsTweens.MoveToPostion(1, false, 1.3f);
		XpBarTween.MoveToPostion(1, false, 1.3f);
		NextButton.MoveToPostion(1, false, 2f);
	}

	void loadLevelMap()
	{
		Constants.isGotHit = false;
		gameObject.SetActive(false);

		Vector3 localPosition = LevelMap.transform.localPosition;
		// The map is placed off-screen at x = -1000 and then slides to x = -211.9 over 0.5 s.
		LevelMap.transform.localPosition = new Vector3(-1000,localPosition.y,localPosition.z);
		LevelMap.SetActive(true);
		LeanTween.moveLocalX(LevelMap, -211.9f, 0.5f);
	}

    void setSpawnOff()
    { spawnManager = GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();
        // Deactivating the spawn manager stops its updates while the results are shown.
        spawnManager.gameObject.SetActive(false);
    }
}
