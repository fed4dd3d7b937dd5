using UnityEngine;

public class HudScript : MonoBehaviour
{
	public UnitDirection unitDirection;
	public StoreScript store;
	public GameObject aim;
	public GameObject levelCompleteScreen;
	public GameObject[] powers;

	public void lvlComplete()
	{
		levelCompleteScreen.SetActive(true);
	}

	public void disableLvlComplete()
	{
		levelCompleteScreen.SetActive(false);
	}

	public void resetPowers()
	{
		for (int i = 0; i < powers.Length; i++)
			powers[i].SetActive(false);
	}
}
