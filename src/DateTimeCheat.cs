using System;

/// <summary>
/// The game's clock.
/// </summary>
public static class DateTimeCheat
{
	public static DateTime UtcNow
	{
		get { return DateTime.UtcNow; }
	}
}
