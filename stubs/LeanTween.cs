// Stand-in for the LeanTween tween library: no easing or looping; once delay + time have passed on
// the host clock the end value is set and onComplete is called.
using System;
using UnityEngine;

public enum LeanTweenType { easeOutBack }

public class LTDescr
{
	internal Host.Timer timer;
	Action onComplete;

	internal LTDescr(float time, Action setEnd)
	{
		timer = Host.Schedule(time, () => { setEnd(); if (onComplete != null) onComplete(); });
	}

	public LTDescr setEase(LeanTweenType ease) { return this; }
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { return this; }
	public LTDescr setLoopCount(int count) { return this; }
	public LTDescr setOnComplete(Action action) { onComplete = action; return this; }
	public LTDescr setDelay(float delay) { timer.due += delay; return this; }
}

public static class LeanTween
{
	public static LTDescr scale(GameObject go, Vector3 to, float time) { return new LTDescr(time, () => go.transform.localScale = to); }
	public static LTDescr moveLocal(GameObject go, Vector3 to, float time) { return new LTDescr(time, () => go.transform.localPosition = to); }
	public static LTDescr rotateZ(GameObject go, float to, float time) { return new LTDescr(time, () => go.transform.rotationZ = to); }

	public static LTDescr moveLocalX(GameObject go, float to, float time) { return moveLocalAxis(go, time, p => new Vector3(to, p.y, p.z)); }
	public static LTDescr moveLocalY(GameObject go, float to, float time) { return moveLocalAxis(go, time, p => new Vector3(p.x, to, p.z)); }
	public static LTDescr moveLocalZ(GameObject go, float to, float time) { return moveLocalAxis(go, time, p => new Vector3(p.x, p.y, to)); }

	/// <summary>Moves one axis: the others keep the values they have when the tween ends.</summary>
	static LTDescr moveLocalAxis(GameObject go, float time, Func<Vector3, Vector3> end)
	{
		return new LTDescr(time, () => go.transform.localPosition = end(go.transform.localPosition));
	}
}
