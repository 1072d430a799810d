/*
 * Tests how AdsWrapper decides whether, where and through which network to show an ad, reading
 * what reached AppLovinWrapper and ChartboostPlugin from their Requests lists. The constructor
 * clears the static ad state, saves a level 20 player, picks the umbrella game and runs Init, so
 * each test starts on the default knobs. A test changes knobs by writing JSON under the
 * "ad_display" pref and running Init again through Knobs. It reads each outcome through Filter,
 * which gives the first filter that stopped the ad, or "shown".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
	// The app's umbrella game other than COMMON; the enum names only COMMON.
	static readonly UmbrellaGames.GameNames Slots = (UmbrellaGames.GameNames)1;

	public AdsTests()
	{
		App.Player = new Player { level = 20 };
		App.Player.SaveState();
		Umbrella(Slots);
		AdsWrapper.initialized = false;
		AdsWrapper.gamesPlayed = 0;
		AdsWrapper.lastAddShown = DateTime.MinValue;
		AdsWrapper.ShowingVideoAd = false;
		AdsWrapper.RestoreAdsLogic();
		AdsWrapper.RestoreApplovinLogic();
		AdsWrapper.RestoreChartboostLogic();
		AppLovinWrapper.AdsAvailable = AppLovinWrapper.VideoRewardsAvailable = false;
		AppLovinWrapper.Requests.Clear();
		ChartboostPlugin.Requests.Clear();
		AdsNonBuyerScore.Instance = new AdsNonBuyerScore();
		Game.tournamentMode = false;
		AdsWrapper.Init();
		// Fixes the roll at 0; with Rolls(1), as TheNetworkIsPickedByWeightUnlessOneIsForced sets,
		// an OOCFLOW interstitial brings up NoAdsPopup instead.
		AdsWrapper.oneInTwelve = Rolls(0);
	}

	static void Umbrella(UmbrellaGames.GameNames game)
	{
		SlotsApp.umbrellaGame = game;
		// The game is set first, and then each private filter list is replaced by what its getter
		// now returns, so the lists match that game.
		foreach (var (list, filters) in new[] { ("OOCInterstitialFilters", AdsWrapper.GetOOCInterstitialFilters()), ("MainGameLoopInterstitialFilters", AdsWrapper.GetMainGameLoopInterstitialFilters()) })
			typeof(AdsWrapper).GetField(list, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, filters);
	}

	static RandomSet Rolls(int value)
	{
		var set = new RandomSet { replacement = true };
		set.add(value, 1);
		return set;
	}

	static void Knobs(string json)
	{
		// The knobs change only when Init runs again, so it has to follow the write.
		PlayerPrefs.SetString("ad_display", json);
		AdsWrapper.Init();
	}

	static string Filter(Func<bool> show)
	{
		show();
		// The bool from show is dropped: LastFilterRan gives the outcome, and a name starting with
		// "All" means no filter stopped the ad.
		return AdsWrapper.LastFilterRan.StartsWith("All") ? "shown" : AdsWrapper.LastFilterRan;
	}

	[Fact]
	public void KnobsComeFromTheAdDisplayPrefsOrTheDefaults()
	{
		Knobs("{\"android_prestitial_enabled\":true,\"android_network_weights\":{},\"android_games_to_show\":3,\"android_playerLevel_displayAd\":5,\"android_minutes_displayAd\":2,\"android_playerLevel_video\":7}");
		Assert.True(AdsWrapper.prestitialEnabled);
		Assert.Equal((3, 5, 12, 2, 7), (AdsWrapper.GamesToShowInterstitials, AdsWrapper.playerLevel_displayAd, AdsWrapper.playerLevel_gotw, AdsWrapper.minutes_displayAd, AdsWrapper.playerLevel_video));
		// A knob that fails to read, before the network weights, falls back to the defaults.
		Knobs("{\"android_prestitial_enabled\":\"yes\",\"android_playerLevel_displayAd\":6}");
		// The bad prestitial value makes the read fall back, so the 6 given for
		// playerLevel_displayAd is ignored and the defaults 40 and 14 stand.
		Assert.Equal((40, 14), (AdsWrapper.GamesToShowInterstitials, AdsWrapper.playerLevel_displayAd));
		Assert.Equal(2, EngineHost.Logged(LogType.Error).Count);
		Assert.True(AdsWrapper.ShowInterstitial());
		PlayerPrefs.DeleteKey("ad_display");
		AdsWrapper.Init();
		// With no pref at all the defaults are 40 games, level 14, 10 minutes and level 12 for
		// video.
		Assert.Equal((40, 14, 10, 12), (AdsWrapper.GamesToShowInterstitials, AdsWrapper.playerLevel_displayAd, AdsWrapper.minutes_displayAd, AdsWrapper.playerLevel_video));
	}

	[Fact]
	public void InterstitialFiltersRunInOrderAndNameTheFirstThatFails()
	{
		var results = new List<string>();
		void Show(Action change) { change(); App.Player.SaveState(); results.Add(Filter(() => AdsWrapper.ShowInterstitial())); }
		// Level 13 fails LevelBasedFilter and 14 passes it, matching the default
		// playerLevel_displayAd of 14.
		Show(() => App.Player.level = 13);
		Show(() => App.Player.level = 14);
		// Removing the pref alone, with no change to the player, makes NoAdsPurchasedFilter stop
		// the ad.
		PlayerPrefs.DeleteKey("player_no_ads");
		results.Add(Filter(() => AdsWrapper.ShowInterstitial()));
		Show(() => App.Player.no_ads = 2);
		Show(() => { App.Player.no_ads = 0; App.Player.TotalPurchase = 1.99f; });
		Assert.Equal(new[] { "LevelBasedFilter", "shown", "NoAdsPurchasedFilter", "NoAdsPurchasedFilter", "IsPurchaserFilter" }, results);
		Assert.False(AdsWrapper.CanShowAds());
		// Only the one ad that got through, at level 14, is counted.
		Assert.Equal(1, App.Player.AdsCount);
		AdsWrapper.ForceAdsToShow();
		Assert.True(AdsWrapper.ShowInterstitial());
		App.Player.TotalPurchase = 0f;
		App.Player.level = 1;
		Assert.True(AdsWrapper.CanShowAds());
	}

	[Fact]
	public void MainLoopAdsComeEveryNGamesOutsideFeaturesOnceTheTimerAllows()
	{
		Knobs("{\"android_network_weights\":{\"applovin\":1},\"android_games_to_show\":2}");
		var autoSpin = Make("autoSpin").AddComponent<ButtonAutoSpin>();
		autoSpin.autoSpinning = true;
		var results = new List<string>();
		// Each Spin(2) adds two results, and with ads every 2 games the second of each pair is the
		// one the game count lets through.
		void Spin(int games) { for (int i = 0; i < games; i++) results.Add(Filter(AdsWrapper.ShowIngameInterstitial)); }
		// A free spin token, then a bonus token, then tournament mode each block that second spin
		// with SlotsCanShowIngameInterstitialFilter.
		SlotsEngine.Instance.machine.spinTokens.Add(SlotMachine.SpinType.FREESPIN);
		Spin(2);
		SlotsEngine.Instance.machine.spinTokens[0] = SlotMachine.SpinType.BONUS;
		Spin(2);
		SlotsEngine.Instance.machine.spinTokens.Clear();
		Game.tournamentMode = true;
		Spin(2);
		Game.tournamentMode = false;
		Spin(2);
		// The first ad shown, in the fourth pair, has stopped auto spin.
		Assert.False(autoSpin.autoSpinning);
		Spin(2);
		// The fifth pair is stopped by the default 10 minute gap; moving lastAddShown back 10
		// minutes lets the sixth pair show an ad.
		AdsWrapper.lastAddShown -= TimeSpan.FromMinutes(10);
		Spin(2);
		Assert.Equal(new[] { "GamesPlayedFilter", "SlotsCanShowIngameInterstitialFilter" }, results.Take(2));
		Assert.Equal(new[] { "SlotsCanShowIngameInterstitialFilter", "SlotsCanShowIngameInterstitialFilter", "shown", "AdTimerFilter", "shown" }, results.Where((r, i) => i % 2 == 1).Skip(1));
		Assert.Equal(new[] { "ShowInterstitial", "ShowInterstitial" }, AppLovinWrapper.Requests);
		Assert.Equal(TrackingComponent.AppPauseIntent.Ads, TrackingComponent.CurrentIntent);
	}

	[Fact]
	public void TheNetworkIsPickedByWeightUnlessOneIsForced()
	{
		EngineHost.RegisterResource("NoAdsPopup", EngineHost.Prefab("NoAdsPopup", g => g.AddComponent<NoAdsPopup>()));
		// Weights of 1 for Chartboost and 0 for AppLovin send this first interstitial to
		// Chartboost.
		Knobs("{\"android_network_weights\":{\"chartboost\":1,\"applovin\":0}}");
		AdsWrapper.ShowInterstitial();
		AdsWrapper.ForceApplovinOnly();
		AdsWrapper.ShowInterstitial();
		AdsWrapper.ForceChartboostOnly();
		AdsWrapper.ShowInterstitial();
		AdsWrapper.RestoreChartboostLogic();
		AdsWrapper.oneInTwelve = Rolls(1);
		// With the roll at 1, this call shows NoAdsPopup and reaches neither network: the four
		// requests checked below match the AdsCount of 4 from five calls.
		AdsWrapper.ShowInterstitial(InterstitialContext.OOCFLOW);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<NoAdsPopup>());
		Knobs("{\"android_network_weights\":{}}");
		Assert.True(AdsWrapper.ShowInterstitial());
		Assert.Equal(new[] { "showInterstitial", "showInterstitial" }, ChartboostPlugin.Requests);
		Assert.Equal(new[] { "ShowInterstitial", "ShowInterstitial" }, AppLovinWrapper.Requests);
		Assert.Equal(4, App.Player.AdsCount);
	}

	[Fact]
	public void InCommonANonBuyerOfferTakesTheAdsPlaceAfterTheFirstAd()
	{
		Umbrella(UmbrellaGames.GameNames.COMMON);
		// The first OOCFLOW call shows an ad and sets ShowAdOnce; the second shows the offer popup
		// instead and sends no request.
		AdsNonBuyerScore.Instance.Score = 100;
		AdsNonBuyerScore.Instance.OfferReady = true;
		Assert.True(AdsWrapper.ShowInterstitial(InterstitialContext.OOCFLOW));
		Assert.True(AdsWrapper.ShowAdOnce);
		Assert.True(AdsWrapper.ShowInterstitial(InterstitialContext.OOCFLOW));
		Assert.Equal(1, AdsNonBuyerScore.Instance.PopupsShown);
		Assert.Single(AppLovinWrapper.Requests);
		AdsNonBuyerScore.Instance.Score = 0;
		Assert.Equal("NonBuyerScoreFilter", Filter(() => AdsWrapper.ShowInterstitial(InterstitialContext.OOCFLOW)));
	}

	[Fact]
	public void PrestitialsAndVideoAdsReachTheirNetworks()
	{
		// Prestitials are off by default, so this call, and the later one for a player who has
		// bought, reach no network; only the third sends showPrestitial.
		AdsWrapper.ShowPrestitial();
		Knobs("{\"android_prestitial_enabled\":true,\"android_network_weights\":{}}");
		App.Player.TotalPurchase = 4.99f;
		AdsWrapper.ShowPrestitial();
		App.Player.TotalPurchase = 0f;
		AdsWrapper.ShowPrestitial();
		Assert.Equal(new[] { "showPrestitial" }, ChartboostPlugin.Requests);
		Assert.Equal(1, App.Player.AdsCount);
		Assert.False(AdsWrapper.VideoRewardsAvailable());
		// Rewarded video needs this loaded event and a player level the default of 12 allows:
		// level 20 passes and 11 fails.
		AdsWrapper.processApplovinEvent("LOADEDREWARDED");
		Assert.True(AdsWrapper.VideoRewardsAvailable());
		App.Player.level = 11;
		Assert.False(AdsWrapper.VideoRewardsAvailable());
		AdsWrapper.ShowVideoRewards();
		Assert.True(AdsWrapper.ShowingVideoAd);
		Assert.Equal(new[] { "ShowIncentivizedVideoAd" }, AppLovinWrapper.Requests);
	}

	[Fact]
	public void AppLovinEventsSetAvailabilityAndAHiddenAdPostsOnVideoFinished()
	{
		var watcher = Make("watcher").AddComponent<VideoWatcher>();
		NotificationCenter.DefaultCenter.AddObserver(watcher, "OnVideoFinished");
		AdsWrapper.processApplovinEvent("LOADEDINTER");
		Assert.True(AppLovinWrapper.AdsAvailable);
		// LOADINTERFAILED clears availability, and the lower-case "loadedinter" does not set it
		// again.
		foreach (var evt in new[] { "LOADINTERFAILED", "CLICKED", "LOADFAILED", "REWARDTIMEOUT", "loadedinter" })
			AdsWrapper.processApplovinEvent(evt);
		Assert.False(AppLovinWrapper.AdsAvailable);
		// Dismissing posts OnVideoFinished once and records HiddenInterstitial after the three
		// requests the events sent.
		AppLovinWrapper.Dismiss();
		Assert.Equal(1, watcher.finished);
		Assert.Equal(new[] { "InterstitialClicked", "LoadFailed", "LoadNextVideo", "HiddenInterstitial" }, AppLovinWrapper.Requests);
	}

	class VideoWatcher : MonoBehaviour
	{
		public int finished;
		void OnVideoFinished() { finished++; }
	}
}
