using UnityEngine;

public class EnemyJeepScript : EnemyScript
{
	public float jeepFireRate = 3f;

	/// <summary>A jeep is never the kill target.</summary>
	public void onJeepSpawn(int health, Transform target)
	{
		onSpawn(health, jeepFireRate, false, target);
		gameObject.SetActive(true);
	}
}
