// Stand-in for the Chartboost SDK plugin. It records every ad the game asks it to show, in order, in
// Requests; the game handles none of Chartboost's events.
using System.Collections.Generic;

public static class ChartboostPlugin
{
	public static readonly List<string> Requests = new List<string>();

	public static void showPrestitial() { Requests.Add("showPrestitial"); }

	public static void showInterstitial() { Requests.Add("showInterstitial"); }
}
