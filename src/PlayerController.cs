using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public enum ZoomState { NORMAL, ZOOMED }

	public ZoomState currentZoomState = ZoomState.NORMAL;
	public float minimumX;
	public float maximumX;

	public void ZoomAim()
	{
		currentZoomState = currentZoomState == ZoomState.ZOOMED ? ZoomState.NORMAL : ZoomState.ZOOMED;
	}
}
