/*
 * Drives the gameplay scene loaded through LoadingScene and checks enemy spawning, enemy fire,
 * moving between positions and the train, and level completion. The GameTest base clears saved
 * prefs and the static play state, so values set on Constants or PlayerPrefs before Run are each
 * test's only starting state. Commands run in order, and each "wait" advances game time, so an
 * assertion placed between waits checks the state at that moment.
 */
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
	[Fact]
	public void Level1SpawnsEachEnemyWithinThreeSecondsWithItsHealthAndTarget()
	{
		// UnitToKill_Id is set to 1 before loading, and the assertions then expect only the
		// Commando, the second of the three, to be flagged isSpawnToKill.
		Constants.UnitToKill_Id = 1;
		Run("LoadingScene", "wait 3");
		EnemyScript terrorist = Get<EnemyScript>("Terrorist"), commando = Get<EnemyScript>("Commando"), jeep = Get<EnemyScript>("Jeep");
		Assert.True(Active("Terrorist") && Active("Commando") && Active("Jeep"));
		Assert.Equal(new[] { 100, 150, 300 }, new[] { terrorist.health, commando.health, jeep.health });
		Assert.Equal(new[] { false, true, false }, new[] { terrorist.isSpawnToKill, commando.isSpawnToKill, jeep.isSpawnToKill });
		// totalSpawn counts all three enemies, and the male and female counts split them two to
		// one.
		Assert.Equal(new[] { 3, 2, 1 }, new[] { Constants.totalSpawn, Constants.total_count_male, Constants.total_count_female });
	}

	[Fact]
	public void Level5SpawnsEveryEnemyAtOnceAndFlagsNoneOutsideKillMissions()
	{
		// Level 5 with a PointAtoB mission: no wait follows Run, so all three enemies must be
		// active as soon as the scene loads, and none of them is flagged to kill.
		PlayerPrefs.SetInt("SelectedLevelNumber", 5);
		Constants.currentMissionType = Constants.MissionType.PointAtoB;
		Run("LoadingScene");
		Assert.NotNull(GameObject.Find("Level5"));
		Assert.True(Active("Terrorist") && Active("Commando") && Active("Jeep"));
		Assert.Equal(150, Get<EnemyScript>("Commando").health);
		Assert.False(Get<EnemyScript>("Terrorist").isSpawnToKill || Get<EnemyScript>("Commando").isSpawnToKill);
		Assert.Equal(3, Constants.totalSpawn);
	}

	[Fact]
	public void EnemiesShootThePlayerAtTheirFireRateOnce()
	{
		StartGameplay();
		// The attack is started twice. Health must still read 80 at two seconds and 20 at six, and
		// the game must end only by eight, so a repeated start is expected not to speed up the
		// fire.
		Then("Level1 startEnemyAttack", "Level1 startEnemyAttack", "wait 2");
		Assert.Equal(80, Get<PlayerScript>("Player").getHealth());
		// A hit shows the blood splat and plays the heartbeat while the player is still alive.
		Assert.True(Constants.isGotHit && Active("BloodSplat") && Get<AudioSource>("HeartBeat").isPlaying);
		Assert.False(Constants.isGameOver);
		Then("wait 4");
		Assert.Equal(20, Get<PlayerScript>("Player").getHealth());
		Then("wait 2");
		Assert.True(Constants.isGameOver);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void GameplayStartShowsTheStoreOnlyAfterTheTutorial(bool tutorialShown)
	{
		// With the tutorial pref at 0, Store and TopBar are both expected to stay hidden after
		// loading. At 1, both are shown.
		PlayerPrefs.SetInt("GameTutorialShowin", tutorialShown ? 1 : 0);
		Run("LoadingScene");
		Assert.Equal(tutorialShown, Active("Store"));
		Assert.Equal(tutorialShown, Active("TopBar"));
	}

	[Fact]
	public void MovePlayerTakesThePlayerToTheFirstPosition()
	{
		// After 0.1 seconds the first spawn manager is still off. It comes on only by 1.2 seconds,
		// once the player stands at StartPosition0.
		Run("LoadingScene", "LevelSwitchHandler MovePlayer", "wait 0.1");
		Assert.False(Active("SpawnManager0"));
		Then("wait 1.1");
		PlayerScript player = Get<PlayerScript>("Player");
		Assert.Equal(Find("StartPosition0").transform.position, player.transform.position);
		Assert.True(Active("SpawnManager0") && Active("Barricade0") && Active("Barrel0") && Active("Barrel1"));
		Assert.False(Active("Barricade1"));
		Assert.Same(Get<BarricadeScript>("Barricade0"), player.Barricade);
		// -65 to 55 is the horizontal range expected at the first position. The next mission test
		// expects -30 at the second.
		Assert.Equal(new[] { -65f, 55f }, new[] { player.controlScript.minimumX, player.controlScript.maximumX });
		Assert.Equal(Find("TrainDestination0").transform.position, Find("Train1").transform.position);
		Assert.Equal(Find("TrainDestination3").transform.position, Find("Train2").transform.position);
		// The design event is checked through the console text that GameTest captures in Output.
		Assert.Contains("GA design event: Level1:Start", Output);
		Assert.True(Active("Train0") && Active("TutorialUnit") && Constants.isTrainArrvived);
		Assert.False(Active("Train1"));
	}

	[Fact]
	public void NextMissionMovesOnAndWrapsAfterTheFourthPosition()
	{
		StartGameplay();
		// The test sets isMovingFromTrain itself, as onMoveToTrain does in the train test below.
		Constants.isMovingFromTrain = true;
		Then("LevelSwitchHandler onMoveToNextMission");
		PlayerScript player = Get<PlayerScript>("Player");
		Assert.False(Active("SpawnManager0") || Active("StartPosition0"));
		Assert.Equal(Find("StartPosition1").transform.position, player.transform.position);
		Assert.True(Active("SpawnManager1") && Active("StationTrain1") && player.controlScript.enabled);
		Assert.Equal(-30, player.controlScript.minimumX);
		// Three more moves take the position from 1 through 2 and 3 back to 0, so the player
		// returns to StartPosition0 with the first position's -65 limit.
		Then("LevelSwitchHandler onMoveToNextMission", "LevelSwitchHandler onMoveToNextMission", "LevelSwitchHandler onMoveToNextMission");
		Assert.Equal(Find("StartPosition0").transform.position, player.transform.position);
		Assert.Equal(-65, player.controlScript.minimumX);
	}

	[Fact]
	public void MoveToTrainUsesTheTrainPositionOfTheStageEntered()
	{
		StartGameplay();
		// The controller is disabled first, so the assertion below shows that onMoveToTrain turns
		// it back on.
		Get<PlayerController>("Player").enabled = false;
		Then("LevelSwitchHandler onMoveToTrain");
		Assert.Equal(Find("TrainPosition0").transform.position, Find("Player").transform.position);
		Assert.True(Constants.isMovingFromTrain && Get<PlayerController>("Player").enabled);
		// Three moves bring the stage from 0 to 3, so the next onMoveToTrain puts the player at
		// TrainPosition3.
		Then("LevelSwitchHandler onMoveToNextMission", "LevelSwitchHandler onMoveToNextMission", "LevelSwitchHandler onMoveToNextMission", "LevelSwitchHandler onMoveToTrain");
		Assert.Equal(Find("TrainPosition3").transform.position, Find("Player").transform.position);
	}

	[Fact]
	public void KillingEverySpawnCompletesTheLevelOnce()
	{
		int completions = 0;
		System.Action count = () => completions++;
		// OnLevelCompleted is static, so the counter is removed in finally. Otherwise it would
		// outlive this test and count completions in later ones.
		EnemySpawnManager.OnLevelCompleted += count;
		// The extra second of play checks that completion fires once, not once per frame after the
		// kills.
		try { CompleteLevel(); Then("wait 1"); }
		finally { EnemySpawnManager.OnLevelCompleted -= count; }
		Assert.Equal(1, completions);
		Assert.True(Active("LevelCompleteFailScript"));
		// On completion the gun and power controls hide and the player controller is turned off.
		Assert.False(Active("Gun") || Active("Power") || Get<PlayerController>("Player").enabled);
	}

	[Fact]
	public void HideStationTrainTurnsEveryStationTrainOff()
	{
		StartGameplay();
		Constants.isMovingFromTrain = true;
		// Moving on first makes StationTrain1 active, so HideStationTrain is checked against a
		// train that was on.
		Then("LevelSwitchHandler onMoveToNextMission", "LevelSwitchHandler HideStationTrain");
		Assert.False(Active("StationTrain0") || Active("StationTrain1") || Active("StationTrain2") || Active("StationTrain3"));
	}
}
