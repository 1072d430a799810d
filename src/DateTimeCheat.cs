using System;
using UnityEngine;

/// <summary>
/// The game's clock: the real UTC time moved by an offset that QA sets from the debug panel, so that
/// every expiry and timer can be moved forward or back.
/// </summary>
public class DateTimeCheat : MonoBehaviour
{
	private static TimeSpan offset = TimeSpan.Zero;

	public static DateTime UtcNow
	{
		get { return DateTime.UtcNow + offset; }
	}

	public static DateTime GetSimulatedUTCDateTime()
	{
		return UtcNow;
	}

	public static string GetSimulatedDate()
	{
		return UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
	}

	public void ResetDate(GameObject sender)
	{
		offset = TimeSpan.Zero;
	}

	/// <summary>The debug panel's "(Minimize)" row passes log false to move the date quietly.</summary>
	public void AddDays(int days, bool log = true)
	{
		offset += TimeSpan.FromDays(days);
		if (log)
		{
			Debug.Log("DateTimeCheat: simulated date is now " + GetSimulatedDate());
		}
	}

	public void AddSeconds(int seconds)
	{
		offset += TimeSpan.FromSeconds(seconds);
	}
}
