using UnityEngine;

/// <summary>
/// The game's logger.
/// </summary>
public static class D
{
	/// <summary>Logs an error the client met, under its category.</summary>
	public static void LogClientError(string message, string category = "default", object data = null)
	{
		Debug.LogError(category + ": " + message);
	}
}
