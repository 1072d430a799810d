// Stand-in for the platform's own store (billing) that the base PurchasesBridge reaches on the Mac, the
// Windows Store and any other platform without a bridge of its own. It answers no purchase by itself: a
// request waits until the test pays it (Pay) or the player turns it down (Decline), and the answer goes
// back to the bridge that asked, through OnStoreAnswer.
public static class PlatformStore
{
	public static string PendingSku;
	private static PurchasesBridge pendingBridge;

	public static void Purchase(string sku, PurchasesBridge bridge)
	{
		PendingSku = sku;
		pendingBridge = bridge;
	}

	public static void Pay()
	{
		NativePurchase purchase = new NativePurchase();
		purchase.Sku = PendingSku;
		Answer(true, purchase);
	}

	public static void Decline(string error)
	{
		Answer(false, new NativePurchase(NativePurchaseErrorCode.User_Cancelled, error));
	}

	private static void Answer(bool paid, NativePurchase purchase)
	{
		PurchasesBridge bridge = pendingBridge;
		PendingSku = null;
		pendingBridge = null;
		bridge.OnStoreAnswer(paid, purchase);
	}
}
