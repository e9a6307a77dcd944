// Stand-in for the Google Play billing plug-in: no store is reached here. Every purchase fails
// as unpaid unless a test sets pays; each outcome is logged and reported through the events.
using System;
using UnityEngine;

public static class GoogleIAB
{
	// Only a test's own code sets this.
	public static bool pays;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	public static void purchaseProduct(string productId, string developerPayload)
	{
		Debug.Log("GoogleIAB.purchaseProduct " + productId + (pays ? ": bought" : ": failed, unpaid"));
		if (pays)
		{
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(productId);
		}
		else if (purchaseFailedEvent != null) purchaseFailedEvent("unpaid");
	}
}
