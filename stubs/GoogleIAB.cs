// Stand-in for the Google in-app billing plug-in: the player has paid for nothing, so nothing is
// owned and nothing can be consumed.
using UnityEngine;

public static class GoogleIAB
{
	public static void consumeProduct(string sku) { Debug.Log("GoogleIAB: " + sku + " is not owned, nothing consumed"); }
}
