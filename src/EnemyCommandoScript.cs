public class EnemyCommandoScript : EnemyScript
{
	public void onSpawn()
	{
		gameObject.SetActive(true);
	}
}
