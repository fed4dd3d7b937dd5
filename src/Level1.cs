/*
 * Builds the opening wave of a level from a fixed set of scene enemies. Start clears the kill
 * count, creates an AsLevelManager, and starts one coroutine per enemy. Each coroutine waits a
 * random whole number of seconds and then initialises that enemy from the type id the level
 * manager reports. startEnemyAttack makes every remaining enemy start firing, and it does so only
 * on its first call.
 */
using UnityEngine;
using System.Collections;

public class Level1 : MonoBehaviour
{
    public GameObject Player;                        // Reference to the player.
	public GameObject[] enemies;
	
	private AsLevelManager levelManagerScript;
	/// <summary>
	/// Set to true in Start and cleared after the first startEnemyAttack, so later calls do
	/// nothing.
	/// </summary>
	public bool isFirstFire;

	void Start()	
	{

		
		isFirstFire = true;
		Constants.PAB_CurrentKillCount = 0;
		levelManagerScript = new AsLevelManager();
		for (int i = 0; i < enemies.Length; i++)
		{
			StartCoroutine(SpawnEnemyInvoker(i));
		}
	}

	IEnumerator SpawnEnemyInvoker( int index)
	{
		// The int overload of Random.Range excludes its maximum, so each enemy waits 0, 1, 2 or 3
		// whole seconds.
		yield return new WaitForSeconds(Random.Range(0, 4));
		spawnEnemy(levelManagerScript.getEnemyId(enemies[index]),enemies[index]);
	}

	void spawnEnemy(int pEnemyType,GameObject enemy)
	{		
		bool isSpawnToKill = false;
		// The spawn is marked as a kill target only in KillTUnit missions, and only for the type
		// that matches Constants.UnitToKill_Id.
		if (Constants.currentMissionType == Constants.MissionType.KillTUnit && pEnemyType == Constants.UnitToKill_Id)
		{
			isSpawnToKill = true;	
		}
		// Type ids 0, 1 and 2 select the terrorist, commando and jeep components; any other id
		// leaves the enemy uninitialised.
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

	public void startEnemyAttack()
	{
		if(isFirstFire)
		{
			for (int i = 0; i < enemies.Length; i++)
			{
				// Null entries are skipped, and each entry that remains must carry an EnemyScript.
				if(enemies[i]!=null)
				{
					EnemyScript enemyScript = enemies[i].GetComponent<EnemyScript>(); 
					enemyScript.startFiring();
				}
				

			}
			isFirstFire = false;
		}
		
	}
}
