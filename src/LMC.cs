public class LMC
{
	/// <summary>Enemies killed in the current level.</summary>
	public static int g_enemiesKilled;
}
