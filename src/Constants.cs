using UnityEngine;

public class Constants
{
	public enum MissionType { KillTUnit, PointAtoB, Destruct, Timed }
	public enum Android_Scene { MENU, LEVELSELECT, STORE, LOADING, GAMEPLAY, LEVELFAILCOMPLETE }

	public const int SHOW_RATEUS_VALUE = 3;

	public static Android_Scene Current_Scene;
	public static Android_Scene prevScene;
	public static MissionType currentMissionType;
	public static string eventRegistrationString = "";

	public static bool isIntro;
	public static bool IsStoreFirstTime;
	public static bool StoreFromMenu;
	public static bool isTrainArrvived;
	public static bool isMovingFromTrain;
	public static bool isLevelUp;
	public static bool isGotHit;
	public static bool isKillShot;
	public static bool isGameOver;

	public static int UnitToKill_Id;
	public static int totalCoinsByHeadShots;
	public static int PAB_CurrentKillCount;
	public static int totalSpawn;
	public static int totalEnemies;
	public static int UNITS_IN_SCENE;
	public static int RATEUS_COUNTER;
	public static int killBonus;

	public static int kill_count_male;
	public static int kill_count_Female;
	public static int kill_count_Fat;
	public static int kill_count_tank;
	public static int kill_count_plane;
	public static int total_count_male;
	public static int total_count_female;
	public static int total_count_fat;

	/// <summary>Turns every enemy still in the scene off.</summary>
	public static void RecycleAllUnits()
	{
		foreach (EnemyScript enemy in Object.FindObjectsOfType<EnemyScript>())
		{
			enemy.gameObject.SetActive(false);
		}
		UNITS_IN_SCENE = 0;
	}

	/// <summary>Clears the play state of a level before the next one starts.</summary>
	public static void reset()
	{
		isGameOver = false;
		isMovingFromTrain = false;
		killBonus = 0;
		PAB_CurrentKillCount = 0;
		kill_count_male = kill_count_Female = kill_count_Fat = kill_count_tank = kill_count_plane = 0;
		total_count_male = total_count_female = total_count_fat = 0;
	}
}
