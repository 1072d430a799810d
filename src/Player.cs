using System;
using System.Collections.Generic;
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
	/// <summary>VIP points earned; VipHandler turns them into the VIP level.</summary>
	public int VipPonts;
	/// <summary>When the game was last loaded (real clock).</summary>
	public DateTime lastLoad = DateTime.UtcNow;
	public DateTime created_at = DateTime.UtcNow;
	/// <summary>This device's id.</summary>
	public string uuid = string.Empty;
	/// <summary>Why the player was flagged as a cheater; empty when not flagged.</summary>
	public string HackerType = string.Empty;

	public PlayerProperties Properties { get; private set; } = new PlayerProperties();
	/// <summary>"source: amount" for each AddCredits, oldest first (the QA panel's trace).</summary>
	public Queue<string> DebugTracedCreditGains { get; private set; } = new Queue<string>();

	public bool IsHacker
	{
		get { return HackerType != string.Empty; }
	}

	/// <summary>source names where the credits came from.</summary>
	public void AddCredits(decimal amount, string source)
	{
		credits += amount;
		DebugTracedCreditGains.Enqueue(source + ": " + amount);
	}

	public void SaveState()
	{
		PlayerPrefs.SetInt("player_level", level);
		PlayerPrefs.SetFloat("player_total_purchase", TotalPurchase);
		PlayerPrefs.SetFloat("player_last_purchase_price", LastPurchasePrice);
		PlayerPrefs.SetInt("player_no_ads", no_ads);
		PlayerPrefs.SetInt("player_ads_count", AdsCount);
		PlayerPrefs.SetInt("player_vip_points", VipPonts);
		PlayerPrefs.Save();
	}
}
