/*
 * Loads the Menus scene and presses main menu and level map buttons, checking which panels show,
 * which scene Constants records and what service calls print to the console that GameTest
 * captures. Saved prefs such as the level number, XP and sign-in are set before loading, because
 * the menu reads them when it opens.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuOpensAndSignsInAReturningPlayer()
	{
		// A saved HasLogIn of 1 signs the player in when the menu opens, which hides the sign-in
		// button.
		PlayerPrefs.SetInt("HasLogIn", 1);
		// Head shot coins left in Constants are expected to be cleared to 0 by the menu.
		Constants.totalCoinsByHeadShots = 4;
		Run("Menus", "wait 2");
		Assert.True(Active("UICamera") && Constants.isIntro);
		Assert.Equal(Constants.Android_Scene.MENU, Constants.Current_Scene);
		Assert.Contains("show content main_menu", Output);
		// After two seconds the bottom bar is expected to have settled at a local y of -280.
		Assert.Equal(-280, Find("BottomBar").transform.localPosition.y);
		Assert.Equal(0, Constants.totalCoinsByHeadShots);
		Assert.False(Active("SignInButton"));
	}

	[Fact]
	public void PlayShowsTheLevelMap()
	{
		Run("Menus", "MainMenu OnPlayButtonPressed");
		Assert.Contains("GA design event: SplashStart:PlayButton\n", Output);
		Assert.True(Active("LevelMap") && Active("BackButton"));
		// On a fresh save only Slot1 is unlocked. It shows sprite 16 with its collider and number
		// on, while Slot2 keeps sprite 0.
		Assert.Equal(16, Get<tk2dSprite>("Slot1").spriteId);
		Assert.True(Get<Collider>("Slot1").enabled && Active("Number1"));
		Assert.Equal(0, Get<tk2dSprite>("Slot2").spriteId);
	}

	[Fact]
	public void StoreReplacesTheMenu()
	{
		Run("Menus", "MainMenu OnStoreButtonPressed");
		Assert.True(Constants.StoreFromMenu);
		Assert.Equal(Constants.Android_Scene.STORE, Constants.Current_Scene);
		Assert.False(Active("MainMenu"));
		Assert.True(Active("Store") && Active("BackButton"));
	}

	[Fact]
	public void SignInIsRememberedAndLoadsAchievements()
	{
		Run("Menus", "MainMenu OnLoginPressed");
		Assert.True(PreferenceManager.HasLogIn);
		Assert.Contains("Loaded Achievements: 0", Output);
		Assert.False(Active("SignInButton"));
	}

	[Fact]
	public void LeaderboardAndAchievementsAreShown()
	{
		Run("Menus", "MainMenu OnLeaderBoardPressed", "MainMenu OnAchievementsPressed");
		Assert.Contains("show leaderboard", Output);
		Assert.Contains("show achievements", Output);
	}

	/// <summary>
	/// The map has eleven slots and the saved level wraps past them. Level 15 maps to slot 4 (15 -
	/// 11), and level 22 maps to slot 11, where there is no next slot to check as locked.
	/// </summary>
	[Theory]
	[InlineData(15, 4)]
	[InlineData(22, 11)]
	public void MapUnlocksSlotsUpToTheSavedLevelWrappingPastEleven(int levelNumber, int unlocked)
	{
		PlayerPrefs.SetInt("LevelNumber", levelNumber);
		PlayerPrefs.SetInt("GameTutorialShowin", 1);
		// PlayerXP of 40 is expected to be copied into PlayerPreviousXP when the map opens.
		PlayerPrefs.SetInt("PlayerXP", 40);
		Run("Menus", "MainMenu OnPlayButtonPressed", "wait 1");
		Assert.Equal(16, Get<tk2dSprite>("Slot" + unlocked).spriteId);
		if (unlocked < 11)
			Assert.Equal(0, Get<tk2dSprite>("Slot" + (unlocked + 1)).spriteId);
		// The dot marker is parented to the highest unlocked slot and drawn at a local z of -1.
		Assert.Same(Find("Slot" + unlocked).transform, Find("Dot").transform.parent);
		Assert.Equal(-1, Find("Dot").transform.localPosition.z);
		Assert.Equal("SplashStart:PlayButton:LevelScreen", Constants.eventRegistrationString);
		Assert.Equal(40, PlayerPrefs.GetInt("PlayerPreviousXP"));
	}

	[Fact]
	public void PickingALevelLoadsItsSceneButALockedOneDoesNothing()
	{
		// Level 3 is locked for a new player, so clicking it leaves the Menus scene in place.
		// Level 1 then loads gameplay, whose LevelSwitchHandler is found.
		Run("Menus", "MainMenu OnPlayButtonPressed", "LevelMap Level3ButtonClicked");
		Assert.NotNull(GameObject.Find("MainMenu"));
		Then("LevelMap Level1ButtonClicked");
		Assert.Equal(1, PreferenceManager.getSelectedLevelNumber());
		Assert.Contains("load MoPub ad", Output);
		Assert.NotNull(GameObject.Find("LevelSwitchHandler"));
	}

	[Fact]
	public void PickingALevelInsideGameplayContinuesThroughTheLevelSwitchHandler()
	{
		PlayerPrefs.SetInt("LevelNumber", 5);
		bool continued = false;
		// The probe records the state at the moment OnContinuePressed fires: map and aim hidden,
		// store shown and game over cleared.
		System.Action probe = () => continued = !Active("LevelMap") && !Active("Aim") && Active("Store") && !Constants.isGameOver;
		Run("LoadingScene");
		GameObject handler = Find("LevelSwitchHandler");
		LevelSelection.OnContinuePressed += probe;
		try
		{
			// The map is shown and game over is set by hand, so the probe can see both undone.
			Find("LevelMap").SetActive(true);
			Constants.isGameOver = true;
			Then("LevelMap Level4ButtonClicked");
		}
		finally { LevelSelection.OnContinuePressed -= probe; }
		Assert.True(continued);
		// The same handler object still being present shows that gameplay continued without
		// reloading the scene.
		Assert.Contains(handler, Host.objects);
		Assert.Equal(Constants.Android_Scene.GAMEPLAY, Constants.Current_Scene);
		Assert.Equal(4, PreferenceManager.getSelectedLevelNumber());
	}
}
