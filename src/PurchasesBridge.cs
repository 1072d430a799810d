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
	/// Hands the package to the platform's store, which answers through OnStoreAnswer.
	/// </summary>
	public virtual void Purchase(string sku)
	{
		Log("PurchasesBridge PURCHASE " + sku);
		PlatformStore.Purchase(sku, this);
	}

	/// <summary>
	/// The store's answer: a paid purchase is consumed, any other fails.
	/// </summary>
	public void OnStoreAnswer(bool paid, NativePurchase purchase)
	{
		if (paid)
		{
			Consume(purchase);
		}
		else
		{
			manager.notify(false, purchase);
		}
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
