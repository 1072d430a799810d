/// <summary>
/// The player's VIP standing and what it adds to a purchase.
/// </summary>
public class VipHandler
{
	/// <summary>Percent of a package's credits that the player's VIP level adds.</summary>
	public int purchaseBonusPercent;

	public decimal GetAdditionalAmountByAmount(decimal amount)
	{
		return amount * purchaseBonusPercent / 100;
	}
}
