// Stand-in for the game's big-win collection (the wins the player collects per machine). It keeps the
// wins saved for each machine and the machine a big win was last made on.
using System.Collections.Generic;
using UnityEngine;

public static class BigWinCollectionsManager
{
	public static string lastMachineName;
	public static readonly Dictionary<string, List<decimal>> SavedWins = new Dictionary<string, List<decimal>>();

	public static void saveWin(string machineName, decimal amount)
	{
		if (!SavedWins.ContainsKey(machineName)) SavedWins[machineName] = new List<decimal>();
		SavedWins[machineName].Add(amount);
	}

	/// <summary>Reads the saved wins again from the prefs: an emptied save leaves none.</summary>
	public static void reloadData()
	{
		if (PlayerPrefs.GetString("PREFS_BigWinCollectionsData_KEY", string.Empty) == string.Empty) SavedWins.Clear();
	}
}
