// Stand-in for the ad services (PlayHaven content, MoPub): shows no ad, only logs what was asked.
using UnityEngine;

public static class AdManager
{
	public static void ShowPHContent(string placement) { Debug.Log("AdManager: show content " + placement); }
	public static void LoadMopubAd() { Debug.Log("AdManager: load MoPub ad"); }
	public static void ShowMopUbAd() { Debug.Log("AdManager: show MoPub ad"); }
}
