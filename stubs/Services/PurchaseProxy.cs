// Stand-in for the game's purchase proxy and the platform store behind it. It answers no purchase by
// itself: a request waits until the test pays it (Pay) or the player turns it down (Decline), and the
// answer reaches the game as the store's would, through InAppPurchasesManager.notify.
public static class PurchaseProxy
{
	public static string PendingSku;

	public static void Purchase(string sku)
	{
		PendingSku = sku;
	}

	public static void Pay()
	{
		NativePurchase purchase = new NativePurchase();
		purchase.Sku = PendingSku;
		PendingSku = null;
		DefaultHandler<InAppPurchasesManager>.Instance.notify(true, purchase);
	}

	public static void Decline(string error)
	{
		PendingSku = null;
		DefaultHandler<InAppPurchasesManager>.Instance.notify(false, new NativePurchase(NativePurchaseErrorCode.User_Cancelled, error));
	}
}
