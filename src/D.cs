using UnityEngine;

/// <summary>
/// The game's logger.
/// </summary>
public static class D
{
	/// <summary>The log types (categories) whose D.Log lines are shown; QA edits them from the debug panel.</summary>
	public static string[] typeList = new string[0];

	/// <summary>Logs an error the client met, under its category.</summary>
	public static void LogClientError(string message, string category = "default", object data = null)
	{
		Debug.LogError(category + ": " + message);
	}
}
