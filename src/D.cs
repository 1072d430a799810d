using UnityEngine;

/// <summary>
/// The game's logger.
/// </summary>
public static class D
{
	/// <summary>Logs an error of the client's own.</summary>
	public static void LogClientError(string message, string category = null, object context = null)
	{
		Debug.LogError(message);
	}
}
