using System;
using System.Collections.Generic;

/// <summary>
/// The limited-time sales (perks) granted to the player, each running until its end time.
/// </summary>
public class TimedSalesHandler
{
	private readonly Dictionary<SaleType, DateTime> saleEnds = new Dictionary<SaleType, DateTime>();

	/// <summary>Starts the sale for the seconds given, or starts it again.</summary>
	public void GrantSale(SaleType sale, int durationSeconds)
	{
		saleEnds[sale] = DateTimeCheat.UtcNow.AddSeconds(durationSeconds);
	}

	public List<SaleType> GetAllActiveTimedSalesForCurrentMode()
	{
		List<SaleType> active = new List<SaleType>();
		foreach (KeyValuePair<SaleType, DateTime> sale in saleEnds)
		{
			if (sale.Value > DateTimeCheat.UtcNow)
			{
				active.Add(sale.Key);
			}
		}
		return active;
	}
}
