public class EnemyTerroristScript : EnemyScript
{
	public void onSpawn(bool isFiring)
	{
		gameObject.SetActive(true);
		if (isFiring)
			startFiring();
	}
}
