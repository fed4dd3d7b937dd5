using UnityEngine;

public class PlayerScript : MonoBehaviour
{
	public float health = 100;
	public PlayerController controlScript;
	public AudioSource heartBeatSound;
	public GameObject BloodSplat;
	public GameObject[] guns;
	public BarricadeScript Barricade;

	public float getHealth()
	{
		return health;
	}

	public void hideGuns()
	{
		for (int i = 0; i < guns.Length; i++)
			guns[i].SetActive(false);
	}

	/// <summary>Puts the player at a start position and turns its spawn manager on.</summary>
	public void moveplayer(Transform pos, EnemySpawnManager manager)
	{
		transform.position = pos.position;
		manager.gameObject.SetActive(true);
	}

	public void moveplayerToTrain(Transform pos)
	{
		transform.position = pos.position;
		Constants.isMovingFromTrain = true;
	}

	/// <summary>An enemy shot; at no health left the game is over.</summary>
	public void onHit(int damage)
	{
		health -= damage;
		Constants.isGotHit = true;
		BloodSplat.SetActive(true);
		Methods.playSound(heartBeatSound);
		if (health <= 0)
			Constants.isGameOver = true;
	}
}
