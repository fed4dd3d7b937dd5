using UnityEngine;

/// <summary>Arrows that point to the enemies.</summary>
public class UnitDirection : MonoBehaviour
{
	public GameObject[] arrows;

	public void disableAll()
	{
		for (int i = 0; i < arrows.Length; i++)
			arrows[i].SetActive(false);
	}
}
