using UnityEngine;

public class TopBarScript : MonoBehaviour
{
	public GameObject btnBack;
	public GameObject xpBar;
	public GameObject levelComplete;
	public GameObject MainMenu;
	public TextMesh cashText;
	public TextMesh coinsText;

	/// <summary>The XP bar's width is the part of the current XP level done.</summary>
	public void updateBars()
	{
		Vector3 scale = xpBar.transform.localScale;
		xpBar.transform.localScale = new Vector3(STATCONSTANTS.getXpLevelProgress(), scale.y, scale.z);
	}

	public void updateCashAndGems()
	{
		cashText.text = PreferenceManager.getPlayerCash().ToString();
		coinsText.text = PreferenceManager.getPlayerCoins().ToString();
	}
}
