// Stands in for the game's RNG director, which tilts the spins for new, returning, lucky and engaged
// players. It keeps the figures that the QA panel's player HUD shows and that the debug calls change;
// no spin is tilted here. The lucky-day roll uses the prefs the HUD reads.
using System;
using UnityEngine;

public static class SlotsRNGGod
{
	public static bool isInFTUX;
	public static bool isInFTUXDropoff;
	public static int boostedSpins;
	public static int luckySpins;
	public static int fifthBoostedSpins;
	public static int earlySessionSpins;
	public static int extraFTUXSpins;
	public static bool returningUserBonusWheelBoost;
	/// <summary>Two points per engagement spin, 120 at most.</summary>
	public static int engagementRating;
	public static int incentiveDay;
	public static bool isLuckyDay;
	public static string lastAppVersion = string.Empty;
	public static bool longSessionEnable;
	/// <summary>When the session counts as long (real clock).</summary>
	public static DateTime longSessionEnd = DateTime.UtcNow.AddHours(1);
	/// <summary>The next bonus wheel spin lands on the jackpot.</summary>
	public static bool engagementWheelJackpot;
	/// <summary>How long the returning player was away.</summary>
	public static TimeSpan timeAway;
	/// <summary>The last session's start, as the prefs hold it.</summary>
	public static string lastSession = string.Empty;

	/// <summary>Time left until the session counts as long, as h:mm:ss.</summary>
	public static string longSessionTimerStr()
	{
		TimeSpan left = longSessionEnd - DateTime.UtcNow;
		if (left < TimeSpan.Zero) left = TimeSpan.Zero;
		return string.Format("{0}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
	}

	public static void setReturningUser(TimeSpan away)
	{
		timeAway = away;
		returningUserBonusWheelBoost = true;
	}

	public static void setPlayerSession()
	{
		lastSession = PlayerPrefs.GetString("player_last_session", string.Empty);
	}

	public static void debugAddDayForEngagement()
	{
		incentiveDay++;
	}

	/// <summary>Rolls for a lucky day now, at the chance the prefs hold (1 in 16 by default).</summary>
	public static void debugTryNextLuckyDay()
	{
		isLuckyDay = UnityEngine.Random.Range(0, PlayerPrefs.GetInt("lucky_day_chance", 16)) == 0;
		PlayerPrefs.SetString("lucky_day_last_roll", DateTime.UtcNow.ToString());
	}

	public static void debugMakeLuckyDay()
	{
		isLuckyDay = true;
	}

	/// <summary>Forgets the last version played, so the running one counts as new.</summary>
	public static void debugSetNewAppVersion()
	{
		lastAppVersion = string.Empty;
	}

	public static void debugLongSessShortTimer()
	{
		longSessionEnd = DateTime.UtcNow.AddMinutes(1);
	}

	public static void debugLongSessEnable()
	{
		longSessionEnable = !longSessionEnable;
	}
}
