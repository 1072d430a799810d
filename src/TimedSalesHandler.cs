using System;
using System.Collections.Generic;

/// <summary>
/// The limited-time sales (perks) granted to the player, each running until its end time.
/// </summary>
public class TimedSalesHandler
{
	/// <summary>How long a sale granted without a time runs.</summary>
	public const int SaleDurationSeconds = 24 * 3600;

	private readonly Dictionary<SaleType, DateTime> saleEnds = new Dictionary<SaleType, DateTime>();
	/// <summary>The sales granted as VIP perks.</summary>
	private readonly HashSet<SaleType> vipSales = new HashSet<SaleType>();

	/// <summary>Starts the sale for the seconds given, or starts it again.</summary>
	public void GrantSale(SaleType sale, int durationSeconds)
	{
		saleEnds[sale] = DateTimeCheat.UtcNow.AddSeconds(durationSeconds);
	}

	/// <summary>Starts the sale for its standard time, as a VIP perk when vipLevel is above 0; price is what was paid for it.</summary>
	public void GrantSale(SaleType sale, int vipLevel, float price)
	{
		GrantSale(sale, SaleDurationSeconds);
		if (vipLevel > 0)
		{
			vipSales.Add(sale);
		}
		else
		{
			vipSales.Remove(sale);
		}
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

	public void QAHACK_resetAllLTO()
	{
		saleEnds.Clear();
		vipSales.Clear();
	}

	public void QAHACK_resetVIPLTO()
	{
		foreach (SaleType sale in vipSales)
		{
			saleEnds.Remove(sale);
		}
		vipSales.Clear();
	}

	public void QAHACK_resetNORMALLTO()
	{
		foreach (SaleType sale in new List<SaleType>(saleEnds.Keys))
		{
			if (!vipSales.Contains(sale))
			{
				saleEnds.Remove(sale);
			}
		}
	}
}
