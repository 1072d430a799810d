using UnityEngine;

/// <summary>
/// The player's progress and figures, saved to PlayerPrefs under "player_" keys.
/// </summary>
public class Player
{
	public int level = 1;
	public decimal credits;
	/// <summary>Dollars spent on purchases.</summary>
	public float TotalPurchase;
	public float LastPurchasePrice;
	/// <summary>Above 1 once the no-ads offer is bought.</summary>
	public int no_ads;
	/// <summary>Ads shown to the player.</summary>
	public int AdsCount;

	/// <summary>source names where the credits came from.</summary>
	public void AddCredits(decimal amount, string source)
	{
		credits += amount;
	}

	public void SaveState()
	{
		PlayerPrefs.SetInt("player_level", level);
		PlayerPrefs.SetFloat("player_total_purchase", TotalPurchase);
		PlayerPrefs.SetFloat("player_last_purchase_price", LastPurchasePrice);
		PlayerPrefs.SetInt("player_no_ads", no_ads);
		PlayerPrefs.SetInt("player_ads_count", AdsCount);
		PlayerPrefs.Save();
	}
}
