// Stands in for the daily login bonus flow. It keeps how often its login popup came up.
public static class LoginManager
{
	public static int loginPopupsShown;

	/// <summary>Replays the start of a session; forced, the login popup comes up.</summary>
	public static void SimulateStart(bool forceShow)
	{
		if (forceShow) loginPopupsShown++;
	}

	public static void TryShowLogin()
	{
		loginPopupsShown++;
	}
}
