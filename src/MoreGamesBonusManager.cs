using System;

/// <summary>
/// The "more games" promotion of the maker's other games: how many of the offered games are installed.
/// </summary>
public static class MoreGamesBonusManager
{
	public static int gamesOffered;
	public static int gamesInstalled;

	/// <summary>Raised when the installed games were counted again.</summary>
	public static Action refreshRatio;

	public static bool CanShowMoreGames
	{
		get { return gamesOffered > 0; }
	}

	/// <summary>E.g. "2/5": two of five offered games installed.</summary>
	public static string GamesInstalledRatio
	{
		get { return gamesInstalled + "/" + gamesOffered; }
	}

	/// <summary>QA: forgets the games counted as installed, so their bonus can be earned again.</summary>
	public static void HardReset()
	{
		gamesInstalled = 0;
		if (refreshRatio != null)
		{
			refreshRatio();
		}
	}

	/// <summary>The platform's answer to which offered games are installed.</summary>
	public static void OnInstalledAppsResponse(int installed, int offered)
	{
		gamesInstalled = installed;
		gamesOffered = offered;
		if (refreshRatio != null)
		{
			refreshRatio();
		}
	}
}
