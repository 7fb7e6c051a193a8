// Stand-in for the in-app store: not its code. It logs each request and always answers unpaid, so
// nothing is bought and nothing changes.
using UnityEngine;

public class PurchaseHandler
{
	public static PurchaseHandler instance { get; } = new PurchaseHandler();

	public void Purchase(string productId)
	{
		Debug.Log("Store: " + productId + " not paid");
	}
}
