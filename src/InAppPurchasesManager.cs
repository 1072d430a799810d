using System;
using UnityEngine;

/// <summary>
/// The game's side of in-app purchases: it makes the bridge to the store of the platform the game runs
/// on, and the bridge marks it ready and reports each purchase's outcome to it. A paid store package is
/// kept on the player (its price becomes the last purchase price and adds to the total spent) and grants
/// its credits with the VIP bonus; the paid no-ads offer marks the player as its buyer. The game is
/// then told through PurchaseNotified.
/// </summary>
public class InAppPurchasesManager
{
	public bool Initialized;
	public PurchasesBridge Bridge;

	public event Action<bool, NativePurchase> PurchaseNotified;

	public InAppPurchasesManager()
	{
		switch (Application.platform)
		{
			case RuntimePlatform.WebGLPlayer:
				Bridge = new FacebookPurchaseBridge(this);
				break;
			case RuntimePlatform.OSXPlayer:
				Bridge = new MacPurchasesBridge(this);
				break;
			case RuntimePlatform.WSAPlayerX86:
			case RuntimePlatform.WSAPlayerX64:
			case RuntimePlatform.WSAPlayerARM:
				Bridge = new MetroPurchasesBridge(this);
				break;
			default:
				Bridge = new PurchasesBridge(this);
				break;
		}
	}

	public void notify(bool success, NativePurchase purchase)
	{
		PurchaseModel package = success ? StoreController.GetPurchase(purchase.Sku) : null;
		if (package != null)
		{
			App.Player.TotalPurchase += package.SalePrice;
			App.Player.LastPurchasePrice = package.SalePrice;
			App.Player.AddCredits(package.Credits + DefaultHandler<VipHandler>.Instance.GetAdditionalAmountByAmount(package.Credits), package.Id);
			App.Player.SaveState();
			if (PlayerScore.Instance != null)
			{
				PlayerScore.Instance.SetCredits(App.Player.credits);
			}
		}
		if (success && purchase.Sku == App.Configuration.appConfig.Key("noAdsUpgrade"))
		{
			App.Player.no_ads = 2;
			App.Player.SaveState();
		}
		if (PurchaseNotified != null)
		{
			PurchaseNotified(success, purchase);
		}
	}
}
