// Stand-in for the Facebook web-platform bridge: the page's payment dialog. Purchase opens the dialog
// for one package; it answers only when the test pays (Pay: status "completed" with a signed request)
// or the player closes it unpaid (Decline: the status and error text the page reports), by calling
// the bridge's OnPurchaseResponse with the page's JSON.
using System.Collections.Generic;

public static class UnityBridge
{
	public static string PendingSku;
	private static FacebookPurchaseBridge pendingBridge;

	public static void Purchase(string sku, FacebookPurchaseBridge bridge)
	{
		PendingSku = sku;
		pendingBridge = bridge;
	}

	public static void Pay()
	{
		Answer(new Dictionary<string, object> { { "status", "completed" }, { "package_tag", PendingSku }, { "signed_request", "signed." + PendingSku } });
	}

	public static void Decline(string status, string error)
	{
		Answer(new Dictionary<string, object> { { "status", status }, { "error", error } });
	}

	private static void Answer(Dictionary<string, object> reply)
	{
		FacebookPurchaseBridge bridge = pendingBridge;
		PendingSku = null;
		pendingBridge = null;
		bridge.OnPurchaseResponse(MiniJSON.Json.Serialize(reply));
	}
}
