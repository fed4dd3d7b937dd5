using UnityEngine;

/// <summary>The player's saved progress, kept in PlayerPrefs.</summary>
public class PreferenceManager
{
	public static bool HasLogIn
	{
		get { return PlayerPrefs.GetInt("HasLogIn") == 1; }
		set { PlayerPrefs.SetInt("HasLogIn", value ? 1 : 0); }
	}

	public static bool HasRatedUs
	{
		get { return PlayerPrefs.GetInt("HasRatedUs") == 1; }
	}

	public static int MissionTypeCounter
	{
		get { return PlayerPrefs.GetInt("MissionTypeCounter"); }
		set { PlayerPrefs.SetInt("MissionTypeCounter", value); }
	}

	public static int getLevelNumber() { return PlayerPrefs.GetInt("LevelNumber", 1); }
	public static int getSelectedLevelNumber() { return PlayerPrefs.GetInt("SelectedLevelNumber", 1); }
	public static void setSelectedLevelNumber(int level) { PlayerPrefs.SetInt("SelectedLevelNumber", level); }
	public static bool getGameTutorialShowin() { return PlayerPrefs.GetInt("GameTutorialShowin") == 1; }

	public static int getUntouchable() { return PlayerPrefs.GetInt("Untouchable"); }
	public static void upgradeUntouchable(int count) { PlayerPrefs.SetInt("Untouchable", getUntouchable() + count); }

	public static int getPlayerCoins() { return PlayerPrefs.GetInt("PlayerCoins"); }
	public static void incrementPlayerCoins(int coins) { PlayerPrefs.SetInt("PlayerCoins", getPlayerCoins() + coins); }
	public static int getPlayerCash() { return PlayerPrefs.GetInt("PlayerCash"); }
	public static void incrementPlayerCash(int cash) { PlayerPrefs.SetInt("PlayerCash", getPlayerCash() + cash); }

	public static int getXpLevel() { return PlayerPrefs.GetInt("XpLevel", 1); }
	public static void setXpLevel(int level) { PlayerPrefs.SetInt("XpLevel", level); }
	public static int getPlayerXP() { return PlayerPrefs.GetInt("PlayerXP"); }
	public static void setPlayerXP(int xp) { PlayerPrefs.SetInt("PlayerXP", xp); }
	public static void setPlayerPreviousXP(int xp) { PlayerPrefs.SetInt("PlayerPreviousXP", xp); }
}
