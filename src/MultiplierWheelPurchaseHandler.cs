/// <summary>
/// Buys a multiplier wheel spin: the package goes to billing, and its answer goes to the wheel window,
/// MultiplierWheelWindow.HandlePurchased with the price paid, or HandlePurchaseFailed.
/// </summary>
public class MultiplierWheelPurchaseHandler
{
	public void Purchase(string storePackageID)
	{
		// One subscription however often the buy button is clicked while billing is pending.
		DefaultHandler<InAppPurchasesManager>.Instance.PurchaseNotified -= OnPurchaseNotified;
		DefaultHandler<InAppPurchasesManager>.Instance.PurchaseNotified += OnPurchaseNotified;
		PurchaseProxy.Purchase(storePackageID);
	}

	private void OnPurchaseNotified(bool success, NativePurchase purchase)
	{
		DefaultHandler<InAppPurchasesManager>.Instance.PurchaseNotified -= OnPurchaseNotified;
		if (success)
		{
			// The manager has just kept the package's price on the player.
			MultiplierWheelWindow.HandlePurchased(App.Player.LastPurchasePrice);
		}
		else
		{
			MultiplierWheelWindow.HandlePurchaseFailed();
		}
	}
}
