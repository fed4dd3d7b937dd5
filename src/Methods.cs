using System.Collections;
using UnityEngine;

public class Methods
{
	public static void playSound(AudioSource sound) { sound.Play(); }
	public static void stopSound(AudioSource sound) { sound.Stop(); }
	public static void pauseGame() { Time.timeScale = 0; }
	public static void resumeGame() { Time.timeScale = 1; }
	public static void LoadScene(string name) { Application.LoadLevel(name); }

	/// <summary>Counts the text from one number to another over time, ending exactly on the last.</summary>
	public static void AnimateText(MonoBehaviour mono, TextMesh text, int from, int to, float time)
	{
		mono.StartCoroutine(countText(text, from, to, time));
	}

	static IEnumerator countText(TextMesh text, int from, int to, float time)
	{
		float start = Time.time;
		while (Time.time - start < time)
		{
			text.text = ((int)(from + (to - from) * (Time.time - start) / time)).ToString();
			yield return null;
		}
		text.text = to.ToString();
	}
}
