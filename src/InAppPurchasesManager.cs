using System;

/// <summary>
/// The game's side of in-app purchases: the platform's bridge marks it ready and reports each purchase's
/// outcome to it. A paid store package is kept on the player (its price becomes the last purchase price
/// and adds to the total spent) before the game is told through PurchaseNotified.
/// </summary>
public class InAppPurchasesManager
{
	public bool Initialized;

	public event Action<bool, NativePurchase> PurchaseNotified;

	public void notify(bool success, NativePurchase purchase)
	{
		PurchaseModel package = success ? StoreController.GetPurchase(purchase.Sku) : null;
		if (package != null)
		{
			App.Player.TotalPurchase += package.SalePrice;
			App.Player.LastPurchasePrice = package.SalePrice;
			App.Player.SaveState();
		}
		if (PurchaseNotified != null)
		{
			PurchaseNotified(success, purchase);
		}
	}
}
