using System.Collections.Generic;

/// <summary>
/// What the deep link the app was opened with asks for, kept until DeeplinkDelegate handles it.
/// </summary>
public static class DeeplinkComponent
{
	/// <summary>The link needs a newer version of the app.</summary>
	public static bool MustUpdate;
	/// <summary>Rewards to give: amounts by kind (e.g. "credits").</summary>
	public static Dictionary<string, decimal> CurrentReward;
	/// <summary>A SaleType to grant for PerkDuration seconds, or -1.</summary>
	public static int Perk = -1;
	public static int PerkDuration;
	/// <summary>A window to open, by name.</summary>
	public static string Monolith;
	public static string Scene;
	public static string ProfileAction;
}
