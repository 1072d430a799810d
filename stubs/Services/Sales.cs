// Stands in for the store sales: which sales this game offers, the sale cycle (with the QA overrides for
// a short sale and a forced order of sales), the seasonal sale and the sale windows. They keep the
// state the QA hooks change; no sale is priced or shown.
using System.Collections.Generic;

public class SalesHandler
{
	/// <summary>The sales this game offers.</summary>
	public static readonly HashSet<SaleType> allowedSales = new HashSet<SaleType>();

	/// <summary>QA: a sale lasts a minute.</summary>
	public bool hackedTime;
	/// <summary>QA: the sales come in order, from hackedSale.</summary>
	public bool hackedProgression;
	public int hackedSale;
	public SeasonalSaleHandler seasonalHandler = new SeasonalSaleHandler();
	/// <summary>How often the sale cycle started over.</summary>
	public int resets;

	public static bool GameAllowsSale(SaleType type)
	{
		return allowedSales.Contains(type);
	}

	public void Reset()
	{
		resets++;
	}
}

public class SeasonalSaleHandler
{
	public int resets;

	public void ResetSale()
	{
		resets++;
	}
}

public class SaleWindowManager : MonoSingleton<SaleWindowManager>
{
	public static bool startSimulated;

	public int salesExpired;
	public bool hidden;
	public int progressionUpdates;

	/// <summary>Replays the start of a session; forced, the sale window comes up.</summary>
	public static void SimulateStart(bool forceShow)
	{
		startSimulated = forceShow;
	}

	public void SaleExpired()
	{
		salesExpired++;
		hidden = false;
	}

	public void HideAll()
	{
		hidden = true;
	}

	public void UpdateProgression()
	{
		progressionUpdates++;
	}
}
