/// <summary>
/// A store package: its id, the credits it gives, its price in dollars and as the store shows it.
/// </summary>
public class PurchaseModel
{
	public string Id;
	public decimal Credits;
	public float SalePrice;
	public string LocalPrice;
}
