/*
 * Initialises every assigned enemy as soon as the level starts. It uses the same type-id switch as
 * Level1, but the spawns have no random delay. Start clears the kill count and creates the
 * AsLevelManager that supplies each enemy's type id and health.
 */
using UnityEngine;

public class Level5 : MonoBehaviour
{
	public GameObject[] enemies;
	
	private AsLevelManager levelManagerScript;

	void Start()	
	{
		Constants.PAB_CurrentKillCount = 0;
		levelManagerScript = new AsLevelManager();
		for (int i = 0; i < enemies.Length; i++)
		{
			// Enemies are initialised in array order within the same frame.
			spawnEnemy(levelManagerScript.getEnemyId(enemies[i]),enemies[i]);
		}
	}

	void spawnEnemy(int pEnemyType,GameObject enemy)
	{		
		bool isSpawnToKill = false;
		// Only KillTUnit missions mark a spawn as the target, and only when its type matches
		// Constants.UnitToKill_Id.
		if (Constants.currentMissionType == Constants.MissionType.KillTUnit && pEnemyType == Constants.UnitToKill_Id)
		{
			isSpawnToKill = true;	
		}
		// Unrecognised type ids fall through, and that enemy is left uninitialised.
		switch (pEnemyType)
		{
		case 0:
			EnemyTerroristScript script = enemy.GetComponent<EnemyTerroristScript>();
			
			script.onSpawn(levelManagerScript.getEnemyHealth(0),2f,isSpawnToKill,null);
				
				script.onSpawn(false);
			
			
			break;
			
		case 1:
            EnemyCommandoScript commScript = enemy.GetComponent<EnemyCommandoScript>();
            commScript.onSpawn(levelManagerScript.getEnemyHealth(1), 2f, isSpawnToKill, null);
			commScript.onSpawn();
			break;
			
		case 2:
			EnemyJeepScript jeepScript = enemy.GetComponent<EnemyJeepScript>();
			jeepScript.onJeepSpawn(levelManagerScript.getEnemyHealth(2),null);
			break;
			
		}		
	}
	
	void Update()
	{
		
	}
}
