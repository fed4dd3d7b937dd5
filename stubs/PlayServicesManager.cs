// Stand-in for the Google Play games service: reaches no server, only logs what was asked.
using UnityEngine;

public static class PlayServicesManager
{
	public static void UnlockAchievement(string id) { Debug.Log("PlayServices: unlock achievement " + id); }
	public static void SubmitScore(long score, string board) { Debug.Log("PlayServices: submit score " + score + " to " + board); }
	public static void ShowLeaderboard() { Debug.Log("PlayServices: show leaderboard"); }
	public static void ShowAchievement() { Debug.Log("PlayServices: show achievements"); }
}
