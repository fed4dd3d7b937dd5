using System;
using UnityEngine;

public class AsLevelManager
{
	int[] enemyHealth = { 100, 150, 300 };

	/// <summary>0 terrorist, 1 commando, 2 jeep.</summary>
	public int getEnemyId(GameObject enemy)
	{
		if (enemy.GetComponent<EnemyTerroristScript>() != null)
			return 0;
		if (enemy.GetComponent<EnemyCommandoScript>() != null)
			return 1;
		return 2;
	}

	public int getEnemyHealth(int enemyType) { return enemyHealth[enemyType]; }

	public int calculateStageCompletionCash() { return 150 + 50 * PreferenceManager.getLevelNumber(); }

	/// <summary>Coins for the health left: 3 at full health, never below 0.</summary>
	public int calculateStagebonus(float health) { return Math.Max(0, (int)Math.Floor(3 * health / 100)); }
}
