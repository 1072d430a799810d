/// <summary>
/// The game's purchase proxy: hands a package to the bridge that InAppPurchasesManager made for the
/// platform the game runs on.
/// </summary>
public static class PurchaseProxy
{
	public static void Purchase(string sku)
	{
		DefaultHandler<InAppPurchasesManager>.Instance.Bridge.Purchase(sku);
	}
}
