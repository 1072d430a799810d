using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The store's catalogue: the credit packages of PackageDefinitions as the store shows them.
/// </summary>
public static class StoreController
{
	/// <summary>Fills the "{0}" of each package id.</summary>
	public static string skuPrefix = "slots";

	/// <summary>The first count packages, cheapest first. Credits are the one kind of consumable sold.</summary>
	public static List<PurchaseModel> GetDisplayPurchases(Consumable kind, int count)
	{
		List<PurchaseModel> purchases = new List<PurchaseModel>();
		foreach (Dictionary<string, object> package in PackageDefinitions.StandardCreditsScheme)
		{
			if (purchases.Count == count)
			{
				break;
			}
			PurchaseModel model = new PurchaseModel();
			model.Id = string.Format((string)package["id"], skuPrefix);
			model.Credits = (int)package["credits"];
			model.SalePrice = (float)package["sale_price"];
			model.LocalPrice = "$" + model.SalePrice.ToString("0.00", CultureInfo.InvariantCulture);
			purchases.Add(model);
		}
		return purchases;
	}

	/// <summary>The package with the id, or null.</summary>
	public static PurchaseModel GetPurchase(string id)
	{
		return GetDisplayPurchases(Consumable.credits, PackageDefinitions.StandardCreditsScheme.Count).Find(model => model.Id == id);
	}
}
