using UnityEngine;

/// <summary>An enemy: stands off in the scene until spawned, then fires at the player.</summary>
public class EnemyScript : MonoBehaviour
{
	public const int SHOT_DAMAGE = 10;

	public int health;
	public float fireRate;
	public bool isSpawnToKill;
	public Transform target;

	public void onSpawn(int health, float fireRate, bool isSpawnToKill, Transform target)
	{
		this.health = health;
		this.fireRate = fireRate;
		this.isSpawnToKill = isSpawnToKill;
		this.target = target;
		Constants.totalSpawn++;
		Constants.UNITS_IN_SCENE++;
		// The result screen shows jeeps under the Female counters.
		if (this is EnemyJeepScript)
			Constants.total_count_female++;
		else
			Constants.total_count_male++;
	}

	public void startFiring()
	{
		InvokeRepeating("fire", fireRate, fireRate);
	}

	/// <summary>A shot at the player, while the enemy is on.</summary>
	void fire()
	{
		if (!gameObject.activeSelf)
			return;
		PlayerScript player = FindObjectOfType<PlayerScript>();
		if (player != null)
			player.onHit(SHOT_DAMAGE);
	}
}
