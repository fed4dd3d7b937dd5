// Stand-in for the analytics service: sends nothing, only logs each design event.
using UnityEngine;

public class GAManager
{
	public void LogDesignEvent(string eventName) { Debug.Log("GA design event: " + eventName); }
}
