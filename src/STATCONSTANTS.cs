/// <summary>Experience: 10 XP a kill, a new XP level every 100 XP.</summary>
public class STATCONSTANTS
{
	public static void calculateAndSaveXp(int kills, int bonusXp)
	{
		PreferenceManager.setPlayerXP(PreferenceManager.getPlayerXP() + kills * 10 + bonusXp);
	}

	/// <summary>Sets the XP level from the saved XP; true when that raised it.</summary>
	public static bool updateXpLevel()
	{
		int level = 1 + PreferenceManager.getPlayerXP() / 100;
		bool raised = level > PreferenceManager.getXpLevel();
		PreferenceManager.setXpLevel(level);
		return raised;
	}

	/// <summary>How much of the current XP level is done, 0 to 1.</summary>
	public static float getXpLevelProgress()
	{
		return PreferenceManager.getPlayerXP() % 100 / 100f;
	}
}
