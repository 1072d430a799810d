// Stands in for the bonus wheel and the bonuses around it: the wheel's timer, its special purchases
// (wheel wedges sold in the store), the bonus collect and the level perks. They keep the state the
// QA hooks change; the bonus collect keeps its last collect in the prefs, as the game does.
using System;
using System.Collections.Generic;
using UnityEngine;

public class BonusWheelManager : MonoSingleton<BonusWheelManager>
{
	/// <summary>When the wheel can be spun again (real clock); MinValue: now.</summary>
	public static DateTime nextSpinTime = DateTime.MinValue;

	public void HackResetTimeToShortTimeRemaining()
	{
		nextSpinTime = DateTime.UtcNow.AddSeconds(30);
	}

	public static void HardReset()
	{
		nextSpinTime = DateTime.MinValue;
	}
}

public static class SpinWheelPurchaseHandler
{
	/// <summary>The wheel's special purchases, each with an "id" (the store product).</summary>
	public static List<Dictionary<string, object>> specialPurchases = new List<Dictionary<string, object>>();

	public static List<Dictionary<string, object>> SpecialPurchases()
	{
		return specialPurchases;
	}
}

public static class BonusCollect
{
	public static void HardReset()
	{
		PlayerPrefs.DeleteKey("last_daily_credits");
	}
}

public static class BonusPerk
{
	/// <summary>How often the perks were worked out again (after a level change).</summary>
	public static int refreshes;

	public static void Refresh()
	{
		refreshes++;
	}
}
