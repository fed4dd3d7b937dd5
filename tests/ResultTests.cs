/*
 * Finishes or fails a level and checks the result screen, the pay and XP banked through
 * PreferenceManager, achievements, the rate prompt, retry, and the slide to the level map.
 * Completion is forced by setting LMC.g_enemiesKilled to 3, the level 1 spawn count. Failure comes
 * from letting enemies shoot a weakened player. Waits step through the result screen's timed
 * stages, so several tests check the same object before and after a wait.
 */
using UnityEngine;
using Xunit;

public class ResultTests : GameTest
{
	[Fact]
	public void CompletedLevelPaysBanksAndRaisesTheXpLevel()
	{
		// Starting at 90 XP, the completion is expected to bank 120, which reads back as XP level
		// 2 with 20 percent shown once the level-up screen appears.
		PlayerPrefs.SetInt("PlayerXP", 90);
		StartGameplay();
		Constants.killBonus = 25;
		Constants.totalCoinsByHeadShots = 2;
		// Zoom and heartbeat are set so the asserts below show that completion resets them.
		Get<PlayerController>("Player").currentZoomState = PlayerController.ZoomState.ZOOMED;
		Get<AudioSource>("HeartBeat").Play();
		Then("set LMC.g_enemiesKilled 3", "wait 0.1");
		Assert.False(Active("Terrorist") || Active("BackButton") || Active("BloodSplat") || Get<AudioSource>("HeartBeat").isPlaying);
		Assert.Equal(PlayerController.ZoomState.NORMAL, Get<PlayerController>("Player").currentZoomState);
		Assert.True(Active("TopBar") && Active("WinMedal") && !Active("FailMedal"));
		Assert.Equal(new[] { "225", "5", "100" }, new[] { Text("Cash"), Text("Coins"), Text("PlayerHealth") });
		Assert.Equal(new[] { "0/6", "0/0", "0/1" }, new[] { Text("EnemyScore"), Text("BossScore"), Text("JeepScore") });
		Assert.Contains(":LevelComplete\n", Output);
		Assert.Contains("Level1:Success", Output);
		Assert.Contains("submit score 1 to", Output);
		Assert.Equal(1, PreferenceManager.MissionTypeCounter);
		// g_enemiesKilled is back at 0 once the result is banked.
		Assert.Equal(new[] { 225, 5, 120, 2, 0 }, new[] { PreferenceManager.getPlayerCash(), PreferenceManager.getPlayerCoins(),
			PreferenceManager.getPlayerXP(), PreferenceManager.getXpLevel(), LMC.g_enemiesKilled });
		Assert.Equal(new[] { "225", "5" }, new[] { Text("TopBarCash"), Text("TopBarCoins") });
		// Two seconds on, the cash panel has slid to x 0 but the level-up screen is not up yet. It
		// appears by 3.5 seconds.
		Then("wait 2");
		Assert.Equal(0, Find("Cash").transform.localPosition.x);
		Assert.False(Active("LevelUpScreen"));
		Then("wait 1.5");
		Assert.Equal(new[] { "225", "5", "20" }, new[] { Text("Cash"), Text("Coins"), Text("XpPercent") });
		Assert.True(Active("LevelUpScreen"));
		Assert.Equal("2", Text("LevelCount"));
	}

	[Fact]
	public void UntouchableAchievementUnlocksAtItsCounts()
	{
		// Untouchable starts at 4, and a completion without being hit makes it 5, which unlocks
		// the five-count achievement.
		PlayerPrefs.SetInt("Untouchable", 4);
		CompleteLevel();
		Assert.Equal(5, PreferenceManager.getUntouchable());
		Assert.Contains("unlock achievement YOUR_ACHIEVEMENT_ID_UNTOUCHABLE_5", Output);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(90, false)]
	public void RateUsShowsEveryThirdResultUnlessTheXpLevelRose(int xp, bool shown)
	{
		// With RATEUS_COUNTER at 2, a completion raises it to 3 and shows RateUs. At 90 XP the XP
		// level rises, and both the prompt and the increment are skipped.
		PlayerPrefs.SetInt("PlayerXP", xp);
		Constants.RATEUS_COUNTER = 2;
		CompleteLevel();
		Assert.Equal(shown, Active("RateUs"));
		Assert.Equal(shown ? 3 : 2, Constants.RATEUS_COUNTER);
	}

	[Fact]
	public void PlayerKilledFailsTheLevel()
	{
		PlayerPrefs.SetInt("LevelNumber", 10);
		PlayerPrefs.SetInt("Untouchable", 4);
		StartGameplay();
		Constants.killBonus = 25;
		// At 15 health, one attack with 2.1 seconds of fire is expected to kill the player on
		// level 10.
		Get<PlayerScript>("Player").health = 15;
		Then("Level1 startEnemyAttack", "wait 2.1");
		Assert.Equal("LEVEL FAILED", Text("Title"));
		Assert.True(Active("FailMedal") && Active("RetryButton") && Active("FailText"));
		Assert.False(Active("NextButton") || Active("WinText"));
		Assert.Equal(new[] { "25", "0", "0", "0/1" }, new[] { Text("Cash"), Text("Coins"), Text("PlayerHealth"), Text("BossScore") });
		Assert.Contains(":LevelFail\n", Output);
		Assert.Contains("Level10:Fail", Output);
		// Untouchable stays at 4 because the level was failed.
		Assert.Equal(4, PreferenceManager.getUntouchable());
		// Time keeps running while the fail screen animates in: the retry button reaches y -141 a
		// second later, and time stops by five seconds on.
		Assert.Equal(1, Time.timeScale);
		Then("wait 1");
		Assert.Equal(-141, Find("RetryButton").transform.localPosition.y);
		Then("wait 4");
		Assert.Equal(0, Time.timeScale);
	}

	[Theory]
	[InlineData(5, 4, "LevelSwitchHandler")]
	[InlineData(0, 0, "MainMenu")]
	public void RetryUsesEnergyOrSendsThePlayerToTheMenu(int energy, int left, string sceneObject)
	{
		// With 5 energy, a retry spends one and reloads gameplay. With 0, it prints Not Enough
		// Energy and returns to the menu.
		PlayerPrefs.SetInt("Energy", energy);
		CompleteLevel();
		Then("LevelCompleteFailScript OnRetry");
		Assert.Equal(left, EnergyHandler.Instance.getEnergy());
		Assert.NotNull(GameObject.Find(sceneObject));
		Assert.Equal(energy == 0, Output.Contains("Not Enough Energy"));
	}

	[Fact]
	public void NextSlidesThePanelsOutThenShowsTheLevelMap()
	{
		CompleteLevel();
		// OnNext slides Cash out to x -600 within 2.9 seconds. By 0.1 seconds later the result
		// screen is off and the map is on, and the map reaches x -211.9 half a second after that.
		Then("wait 2.5", "LevelCompleteFailScript OnNext", "wait 2.9");
		Assert.Equal(-600, Find("Cash").transform.localPosition.x);
		Assert.True(Active("LevelCompleteFailScript"));
		Then("wait 0.1");
		Assert.False(Active("LevelCompleteFailScript"));
		Assert.True(Active("LevelMap"));
		Assert.Equal("LevelScreen", Constants.eventRegistrationString);
		Then("wait 0.5");
		Assert.Equal(-211.9f, Find("LevelMap").transform.localPosition.x);
	}
}
