// Stand-in for the game's non-buyer ad score, which rates a player who never bought and decides how
// often an ad passes and when an offer popup takes an ad's place. Score (0 to 100) is the percent chance
// that ShowAnAd lets an ad through; an offer made ready (OfferReady) is shown once by DisplayPopup,
// which counts it in PopupsShown.
using UnityEngine;

public class AdsNonBuyerScore
{
	public static AdsNonBuyerScore Instance = new AdsNonBuyerScore();

	public int Score;
	public bool OfferReady;
	public int PopupsShown;
	/// <summary>QA: the score is being set by hand.</summary>
	public bool HackEnabled;

	public void LogScore()
	{
		Debug.Log("Non-buyer score: " + Score);
	}

	public bool ShowAnAd()
	{
		return Random.Range(0, 100) < Score;
	}

	public bool DisplayPopup()
	{
		if (!OfferReady)
		{
			return false;
		}
		OfferReady = false;
		PopupsShown++;
		return true;
	}
}
