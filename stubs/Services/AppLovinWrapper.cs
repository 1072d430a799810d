// Stand-in for the AppLovin SDK wrapper. It keeps whether an interstitial and a rewarded video are
// loaded (AdsWrapper sets them from the SDK's events) and records every request the game makes, in
// order, in Requests. The SDK's events reach the game through AdsWrapper.processApplovinEvent, as the
// real SDK sends them; Dismiss is the player closing the ad on screen, which sends "HIDDENINTER".
using System.Collections.Generic;

public static class AppLovinWrapper
{
	public static bool AdsAvailable;
	public static bool VideoRewardsAvailable;
	public static readonly List<string> Requests = new List<string>();

	public static void ShowInterstitial(bool showIfNotLoaded) { Requests.Add("ShowInterstitial"); }

	public static void ShowIncentivizedVideoAd() { Requests.Add("ShowIncentivizedVideoAd"); }

	public static void InterstitialClicked() { Requests.Add("InterstitialClicked"); }

	public static void LoadFailed() { Requests.Add("LoadFailed"); }

	public static void HiddenInterstitial() { Requests.Add("HiddenInterstitial"); }

	public static void LoadNextVideo() { Requests.Add("LoadNextVideo"); }

	public static void Dismiss()
	{
		AdsWrapper.processApplovinEvent("HIDDENINTER");
	}
}
