using UnityEngine;

/// <summary>The enemies of one start position; tells when the level is over.</summary>
public class EnemySpawnManager : MonoBehaviour
{
	public static event System.Action OnLevelCompleted;

	AsLevelManager levelManager = new AsLevelManager();
	bool isLevelCompleted;

	public AsLevelManager getLevelManager()
	{
		return levelManager;
	}

	void Update()
	{
		if (isLevelCompleted)
			return;
		if (Constants.isGameOver || (Constants.totalSpawn > 0 && LMC.g_enemiesKilled >= Constants.totalSpawn))
		{
			isLevelCompleted = true;
			if (OnLevelCompleted != null)
				OnLevelCompleted();
		}
	}
}
