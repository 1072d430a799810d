using UnityEngine;

/// <summary>
/// Carries purchases between the game's InAppPurchasesManager and one platform's store. A platform's
/// bridge overrides Purchase to reach its store; a purchase the store completes is consumed, which
/// reports it paid to the manager.
/// </summary>
public class PurchasesBridge
{
	protected InAppPurchasesManager manager;

	public PurchasesBridge(InAppPurchasesManager manager)
	{
		this.manager = manager;
	}

	/// <summary>
	/// A bridge without a store of its own (the Mac and Windows Store bridges) only logs the request;
	/// nothing answers it.
	/// </summary>
	public virtual void Purchase(string sku)
	{
		Log("PurchasesBridge PURCHASE " + sku + ": no store on this platform");
	}

	protected void Consume(NativePurchase purchase)
	{
		manager.notify(true, purchase);
	}

	protected void Log(string message)
	{
		Debug.Log(message);
	}
}
