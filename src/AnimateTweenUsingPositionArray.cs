using UnityEngine;

/// <summary>Slides its object between set local positions.</summary>
public class AnimateTweenUsingPositionArray : MonoBehaviour
{
	public Vector3[] positions;
	const float TWEEN_TIME = 0.5f;

	public void MoveToPostion(int index, bool useEstimatedTime, float delay)
	{
		LeanTween.moveLocal(gameObject, positions[index], TWEEN_TIME).setUseEstimatedTime(useEstimatedTime).setDelay(delay);
	}
}
