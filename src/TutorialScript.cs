using UnityEngine;

public class TutorialScript : MonoBehaviour
{
	public GameObject[] units;

	public void spawnIntoUnits()
	{
		for (int i = 0; i < units.Length; i++)
			units[i].SetActive(true);
	}
}
