using System;
using System.Collections;
using System.Collections.Generic;
using pririto.storage;
using UnityEngine;

public class AdsWrapper
{
	// Used for internal testing, because we want to force the Video ads to show. This shouldn't be exposed otherwise.
	private static bool hackVideoAds = false;

	// Used for internal testing, because we want to force the ads to show. This shouldn't be exposed otherwise.
	private static bool hackAds = false;

	// Used for internal testing, because we want to force one AdvertisingNetwork to show no matter what
	private static bool chartboostOnly = false;
	private static bool applovinOnly = false;

	// Used for internal testing, because we want to prevent some popups from showing (mainly the VideoRewards one)
	private static bool showVideoPopup = true;

	/// <summary>
	/// Used for internal testing, because we want to force the Video ads to show. This shouldn't be exposed otherwise.
	/// </summary>
	public static bool HackVideoAds
	{
		get { return hackVideoAds; }
	}

	/// <summary>
	/// Used for internal testing, because we want to force some AdvertisingNetwork to show, and prevent others
	/// </summary>
	public static void ForceApplovinOnly()
	{
		// Each Force method clears the other flag, so at most one network is forced through these
		// calls.
		applovinOnly = true;
		chartboostOnly = false;
	}

	/// <summary>
	/// Used for internal testing, because we want to force some AdvertisingNetwork to show, and prevent others
	/// </summary>
	public static void ForceChartboostOnly()
	{
		applovinOnly = false;
		chartboostOnly = true;
	}

	/// <summary>
	/// Used for internal testing, because we want to force the Video ads to show. This shouldn't be exposed otherwise.
	/// </summary>
	public static void ForceVideoAdsToShow()
	{
		hackVideoAds = true;
	}

	/// <summary>
	/// *** Good only for testing ***
	/// Used for internal testing, because we want to force the ads to show. This shouldn't be exposed otherwise.
	/// </summary>
	public static void ForceAdsToShow()
	{
		hackAds = true;
	}

	/// <summary>
	/// Used for internal testing, because we want to force the Video ads to show. This shouldn't be exposed otherwise.
	/// </summary>
	public static void RestoreVideoAdsLogic()
	{
		hackVideoAds = false;
	}

	/// <summary>
	/// *** Good only for testing ***
	/// Used to restore the normal flow of ads. This shouldn't be exposed otherwise.
	/// </summary>
	public static void RestoreAdsLogic()
	{
		hackAds = false;
	}

	/// <summary>
	/// Restores the chartboost property to activate the default ad network rotation 
	/// </summary>
	public static void RestoreChartboostLogic()
	{
		chartboostOnly = false;
	}

	/// <summary>
	/// Restores the applovin property to activate the default ad network rotation 
	/// </summary>
	public static void RestoreApplovinLogic()
	{
		applovinOnly = false;
	}

	/// <summary>
	/// Return whether chartboost is the only one allowed to show ads.
	/// </summary>
	/// <returns>false, if all Ad Networks can show ads, true, if only chartboost can show them.</returns>
	public static bool ChartboostForced()
	{
		return chartboostOnly;
	}

	/// <summary>
	/// Return whether applovin is the only one allowed to show ads.
	/// </summary>
	/// <returns>false, if all Ad Networks can show ads, true, if only applovin can show them.</returns>
	public static bool ApplovinForced()
	{
		return applovinOnly;
	}

	/// <summary>
	/// Returns whether hackAds is enabled
	/// </summary>
	/// <returns>true, hackAds is enabled. false, hackAds is not</returns>
	public static bool AdsHacked()
	{
		return hackAds;
	}

	/// <summary>
	/// Returns whether hackVideoAds is enabled
	/// </summary>
	/// <returns>true, hackVideoAds is enabled. false, hackVideoAds is not</returns>
	public static bool VideoAdsHacked()
	{
		return hackVideoAds;
	}

	/// <summary>
	/// Used for internal testing, because we want to prevent some popups from showing (mainly the VideoRewards one).
	/// </summary>
	public static bool ShowVideoPopup
	{
		get { return showVideoPopup; }
		set { showVideoPopup = value; }
	}

	/// <summary>
	/// Testing. If you want to test but not see a new advertisement every minute...
	/// </summary>
	public static bool ShowAdOnce
	{
		// Stored in PlayerPrefs, so the value survives restarts.
		get { return PlayerPrefs.GetInt("showAdOnce", 0) > 0; }
		set { PlayerPrefs.SetInt("showAdOnce", (value) ? 1 : 0); }
	}

	public static bool initialized = false;
	public static bool prestitialEnabled = false;
	public static bool showPrestitialToPurchaser = false;
	public static int playerLevel_displayAd = 14;
	public static int playerLevel_gotw = 12;
	public static int minutes_displayAd = 10;
	public static int playerLevel_video = 12;

	private static string lastFilterRunWas = string.Empty;

	private static InterstitialContext currentContext = InterstitialContext.EXTERNAL_FEATURE; //have a default
	public static string LastFilterRan { get { return lastFilterRunWas; } }

	//Filters for ads
	private static List<Func<bool>> ActiveInterstitialFilters = new List<Func<bool> >()
	{
		LevelBasedFilter,
		NoAdsPurchasedFilter,
		IsPurchaserFilter,
		ExcludedGamesFilter
    };

	/// <summary>
	/// Same as the interstitial filters but without LevelBasedFilter, so CanShowAds ignores the
	/// player level.
	/// </summary>
	private static List<Func<bool> > ShowRemoveAdsFilters = new List<Func<bool> >()
	{
		NoAdsPurchasedFilter,
		IsPurchaserFilter,
		ExcludedGamesFilter
	};

	/// <summary>
	/// Uses a fixed level of 3 instead of a knob, and has no IsPurchaserFilter, so buyers are
	/// handled only by ShowPrestitialToPurchaserFilter.
	/// </summary>
	private static List<Func<bool>> ActivePrestitialFilters = new List<Func<bool>>()
	{
		NoAdsPurchasedFilter,
		LevelThreeFilter,
		ShowPrestitialToPurchaserFilter
	};

	/// <summary>
	/// This list and the main-loop list below are built once, when the class is first used, from
	/// the value of SlotsApp.umbrellaGame at that moment. Changing umbrellaGame later does not
	/// rebuild them.
	/// </summary>
	private static List<Func<bool>> OOCInterstitialFilters = GetOOCInterstitialFilters();

	private static List<Func<bool>> MainGameLoopInterstitialFilters = GetMainGameLoopInterstitialFilters();

	public static DateTime lastAddShown = DateTime.MinValue;

	// For a time when games would have other kinds of ads, instead of "both be the same". Now, that could never happen.
	public static int videoRewardsCount = 0;
	private static int totalVideoRewardNetworks = 1; //we run only applovin

	private static Action rewardedVideosCallback = null;

	public static int gamesPlayed = 0;
	public static RandomSet oneInTwelve;
	private static int gamesToShowAds = 40; //No. of games to be played in a session before showing ads (default "40"). This value is read from the knob "android_games_to_show".

	private static Dictionary<string, int> weightsForAdNetworks = new Dictionary<string, int>();

	/// <summary>
	/// CAUTION: This method can be used for ftux users (to allow a tournament) which will break the client user.
	/// DO NOT DELETE THIS METHOD UNLESS YOU ALSO DELETE THE TOUR
	/// </summary>
	private static bool _guaranteeAWin = false;
	public static bool ReadyToGuaranteeAWin
	{
		get { return _guaranteeAWin; }
		set { _guaranteeAWin = value; }
	}
	/// <summary>
	/// Mark the user as already watched and applied the tournament consequences to his tournaments (the video ad)
	/// DO NOT DELETE THIS METHOD UNLESS YOU ALSO DELETE THE TOUR
	/// </summary>
	public static bool FTUXWatchingVideoApplied
	{
		get { return PlayerPrefs.GetInt("ftux_video_ad", 0) > 0; }
		set 
		{
			// Assigning false does nothing. Assigning true clears the guaranteed win and saves the
			// flag at once.
			if(value)
			{
				_guaranteeAWin = false;
				PlayerPrefs.SetInt ("ftux_video_ad", 1);
				PlayerPrefs.Save ();
			}
		}
	}

	public static System.Action RewardedVideosCallback
	{
		get { return rewardedVideosCallback; }
		set { rewardedVideosCallback = value; }
	}

	/// <summary>
	/// Are Video Rewards Available
	/// </summary>
	/// <returns>true, if property is initialized and there are some available video rewards</returns>
	public static bool VideoRewardsAvailable()
	{
		// check if the player has unlocked
		if (!initialized || IsPurchaser() || App.Player.level < playerLevel_video)
			return false;
		else
			return AppLovinWrapper.VideoRewardsAvailable;
	}

	/// <summary>
	/// Indicates a flag when an IAP Window is being shown
	/// Implemented to avoid PURCH-20078
	/// </summary>
	public static bool ShowingIAPWindow{
		get;
		set;
	}

	/// <summary>
	/// Indicates if we are showing a VIDEO AD.
	/// </summary>
	public static bool ShowingVideoAd{
		get;
		set;
	}

	/// <summary>
	/// Shows reward videos if their available.
	/// </summary>
	public static void ShowVideoRewards()
	{
		// Nothing in this class resets this flag to false.
		ShowingVideoAd = true;
		AppLovinWrapper.ShowIncentivizedVideoAd();
	}

	/// <summary>
	/// Works as a counter in order to rotate the video reward networks
	/// </summary>
	private static void IncrementVideoNetworkCounter()
	{
		if (!Available()) return;

		// With one network the count is always 0: (0 + 1) % 1 = 0.
		videoRewardsCount = (videoRewardsCount + 1) % totalVideoRewardNetworks;
	}

	/// <summary>
	/// Indicates if it is available to use
	/// </summary>
	/// <returns>true, if AdsWrapper is initialized</returns>
	public static bool Available()
	{   
		if (!initialized)
			return false;

		return true;
	}

	/// <summary>
	/// Process all the events coming from applovin
	/// This is used instead of a delegate in an attempt to workaround IL2CPP
	/// </summary>
	/// <param name="evt">The applovin event name passed from Applovin's API</param>
	public static void processApplovinEvent(string evt)
	{
		// Each check is separate and case-sensitive; an event name that matches none of them is
		// ignored.
		if (string.Equals (evt, "LOADEDINTER"))
		{
			Debug.Log ("GB: Ads Available");
			AppLovinWrapper.AdsAvailable = true;
		}
		if (string.Equals (evt, "LOADINTERFAILED"))
		{
			Debug.Log ("GB: Ads NOT! Available");
			AppLovinWrapper.AdsAvailable = false;
		}
		if (string.Equals (evt, "LOADEDREWARDED"))
		{
			Debug.Log ("GB: VideoRewards Available");
			AppLovinWrapper.VideoRewardsAvailable = true;
		}
		if (string.Equals (evt, "LOADREWARDEDFAILED"))
		{
			Debug.Log ("GB: VideoRewards NOT! Available");
			AppLovinWrapper.VideoRewardsAvailable = false;
		}

		//// "USER DID CLICK THE TEST AD".
		if (string.Equals (evt, "CLICKED"))
		{
			AppLovinWrapper.InterstitialClicked ();
		}
		//// Called when an interstitial ad failed to load.
		if (string.Equals (evt, "LOADFAILED"))
		{
			AppLovinWrapper.LoadFailed ();
		}

		//// "AD DISPLAY HAS TERMINATED."
		if (string.Equals (evt, "HIDDENINTER"))
		{
			AppLovinWrapper.HiddenInterstitial ();
			// Posted for every hidden interstitial, not only for video ads.
			NotificationCenter.DefaultCenter.PostNotification(null, "OnVideoFinished");
		}

		//// Called when the video rewards is terminated due an error.
		if (string.Equals (evt, "REWARDOVERQUOTA") || string.Equals (evt, "REWARDREJECTED") || string.Equals (evt, "REWARDTIMEOUT"))
			AppLovinWrapper.LoadNextVideo();
	}
		
	/// <summary>
	/// Read the knobs from the server
	/// </summary>
	/// <returns>is reading correctly from the server</returns>
	private static bool ReadKnobs()
	{
		// The dictionary is replaced rather than added to, because Init runs again on every Update
		// and Add throws on a duplicate key.
		weightsForAdNetworks = new Dictionary<string, int>();

		JsonDictionary knobs = new JsonDictionary(MiniJSON.Json.Deserialize(PlayerPrefs.GetString ("ad_display", "{}")) as IDictionary);

		// The stored default "{}" gives no keys, which leads to the built-in defaults.
		if (knobs.getData().Keys.Count > 0)
		{
			try
			{
				// Knobs are applied one at a time. An exception falls back to the defaults, so both
				// network weights are set, and returns false.
				prestitialEnabled = knobs.getBool("android_prestitial_enabled");
				showPrestitialToPurchaser = knobs.getBool("android_show_prestitial_to_purchaser");
				weightsForAdNetworks.Add("net1_weight", knobs.getJsonDictionary("android_network_weights").getInt("chartboost", 0));
				weightsForAdNetworks.Add("net2_weight", knobs.getJsonDictionary("android_network_weights").getInt("applovin", 0));
				gamesToShowAds = knobs.getInt("android_games_to_show", 40);
				playerLevel_displayAd = knobs.getInt ("android_playerLevel_displayAd", 14); //player must be > playerLevel_displayAd in order to display ads
				playerLevel_gotw = knobs.getInt("android_playerLevel_gotw", 12);
				minutes_displayAd = knobs.getInt("android_minutes_displayAd", 10); //minutes between ads
				playerLevel_video = knobs.getInt ("android_playerLevel_video", 12); // playerLevel required to view video ads
			}
			catch (Exception ex)
			{
				D.LogClientError("AdsWrapper. Error reading knobs from server: " + ex.Message + " :: " + ex.StackTrace, "default", null);
				ReadDefaultKnobsValues();
				return false;
			}
		}
		else
		{
			// Server could not have responded, using default knobs values
			return ReadDefaultKnobsValues();
		}
		return true;
	}

	/// <summary>
	/// Decides what network to use based on the application state and the weighted networks values.
	/// </summary>
	/// <returns>the AdvertisingNetwork to use</returns>
	private static AdNetwork GetAdNetworkForCurrentState()
	{
		// The forced networks are checked before the weight total, so forcing still works when
		// both weights are 0. If both flags were set, Chartboost wins.
		if(chartboostOnly)
			return AdNetwork.Chartboost;

		if (applovinOnly)
			return AdNetwork.Applovin;

		// Both keys must be present. They are only filled by ReadKnobs or ReadDefaultKnobsValues.
		int totalWeight = weightsForAdNetworks["net1_weight"] + weightsForAdNetworks["net2_weight"];

		if (totalWeight == 0)
			return AdNetwork.No_Ads;	// Both weights are unset.
		
		// ad context OOCFLOW returns Applovin to avoid "Application Paused" at an early moment in the flow.
		if (currentContext == InterstitialContext.OOCFLOW)
			return AdNetwork.Applovin;
		
		//Getting a weighted AdNetwork rotation based in the knobs
		int random = UnityEngine.Random.Range(1, totalWeight+1); // random in [1, totalWeight]
		if (random <= weightsForAdNetworks["net1_weight"])
			return AdNetwork.Chartboost;

		return AdNetwork.Applovin;
	}

	/// <summary>
	/// Is the Buyer filter. Returns true if the player is a buyer
	/// </summary>
	/// <returns>True if the player is a buyer</returns>
	public static bool IsPurchaser()
	{
		// A missing player counts as a purchaser, so no ads run and Update does not call Init
		// until a player exists.
		if(App.Player == null)
			return true;

		// A no_ads value above 1 also counts as a purchase, matching NoAdsPurchasedFilter.
		bool purchaser = App.Player.TotalPurchase > 0f || App.Player.no_ads > 1; //also check whether player has purchased remove-ad offer or other offers

		return purchaser;
	}

	/// <summary>
	/// Shows an interstitial in the main game loop.
	/// Checks if we should show it, and if true, show the interstitial.
	/// </summary>
	/// 
	/// <returns>If an ad was displayed.</returns>
	public static bool ShowIngameInterstitial()
	{
		try
		{
			bool showed = ShowInterstitial(InterstitialContext.MAIN_LOOP);

			if (showed && ButtonAutoSpin.Instance != null) //Cancel auto spin so we don't see queued spins after the ad.
				ButtonAutoSpin.Instance.CancelAutoSpin();

			if(showed)
			{
				// ShowInterstitial returns true once the filters pass, even when no network is
				// picked or only the non-buyer popup ran, so the timer restarts in those cases
				// too. Only this method sets lastAddShown, so ads from other contexts do not delay
				// main-loop ads.
				lastAddShown = DateTimeCheat.UtcNow; //We started time filter for main games
			}
			return showed;
		}
		catch (Exception ex)
		{
			D.LogClientError("Error: SlotsEngine.showAds() was called but there was some catastrophic error " + ex.StackTrace, "default", null);
		}
		return false;
	}

	/// <summary>
	/// Shows an interstitial.
	/// Checks to see if we should show it, and if true, show the interstitial.
	/// </summary>
	/// 
	/// <param name="interstitialContext">The Interstitial context. Different sets of filters are applied for each context.</param>
	/// <returns>If an ad was displayed.</returns>
	public static bool ShowInterstitial(InterstitialContext interstitialContext = InterstitialContext.EXTERNAL_FEATURE)
	{
		if(!Available()) return false;

		// Stored before the filters run and kept after return. GetAdNetworkForCurrentState reads
		// it, and ShowPrestitial does not change it.
		currentContext = interstitialContext;
		
		bool canShowAd = true;
		
		switch(interstitialContext)
		{
			case InterstitialContext.EXTERNAL_FEATURE: canShowAd = RunFilters(ActiveInterstitialFilters); break;
			case InterstitialContext.MAIN_LOOP: canShowAd = RunFilters(MainGameLoopInterstitialFilters); break;
			case InterstitialContext.OOCFLOW: canShowAd = RunFilters(OOCInterstitialFilters); break;
		}

		// The override is applied after the filters have run, so their side effects still happen,
		// including the games-played counter.
		if(hackAds)
			canShowAd = true;

		if (canShowAd) //If ad passed through the filters
		{
			if (SlotsApp.umbrellaGame == UmbrellaGames.GameNames.COMMON)
			{
				// In COMMON, once ShowAdOnce is set, a displayed non-buyer popup replaces the ad
				// and still returns true.
				if (ShowAdOnce && AdsNonBuyerScore.Instance.DisplayPopup())
					return true;
			}
			else if(oneInTwelve.roll(false) == 1) //roll the dice and decide if we want to give users a chance to purchase the disable-ads offer
			{
				// In other games the no-ads popup is enabled and the ad is still shown afterwards.
				ConnectionlessPopupManager.EnableWindow<NoAdsPopup>();
			}

			ShowMeAnAd();

			// Persisted in PlayerPrefs, so after the first COMMON ad every later one first tries
			// the non-buyer popup, across restarts.
			if (SlotsApp.umbrellaGame == UmbrellaGames.GameNames.COMMON && !ShowAdOnce)
				ShowAdOnce = true;
		}

		return canShowAd;
	}

	/// <summary>
	/// Shows a prestitial.
	/// </summary>
	public static void ShowPrestitial()
	{
		if(!prestitialEnabled || !Available()) return;

		bool canShowPrestitial = RunFilters(ActivePrestitialFilters);
		
		if (canShowPrestitial) //If ad passed through the filters
			 ShowMeAnAd(TypesOfAds.PRESTITIAL);
	}

	/// <summary>
	/// Can we show ads? (This is used in a certain popups).
	/// </summary>
	/// <returns></returns>
	public static bool CanShowAds()
	{
		return RunFilters(ShowRemoveAdsFilters);
	}

	/// <summary>
	/// Return the number of games we use to show interstitials.
	/// </summary>
	public static int GamesToShowInterstitials
	{
		get { return gamesToShowAds; }
	}

	/// <summary>
	/// Filters run in list order and stop at the first one that fails, so later filters are
	/// skipped. This matters because GamesPlayedFilter changes state: it only advances its counter
	/// when every filter before it has passed.
	/// </summary>
	private static bool RunFilters(List<Func<bool>> filtersToRun)
	{
		foreach(Func<bool> filter in filtersToRun)
		{
			if(!filter())
			{
				// Records the method name of the first failing filter, which LastFilterRan exposes
				// for diagnosis.
				lastFilterRunWas = filter.Method.Name;
				return false;
			}
		}

		lastFilterRunWas = "All filters passed. If you're not getting ads, the error is somewhere else";
		return true;
	}

	/// <summary>
	/// Main method to check what kind of ad to show
	/// </summary>
	/// <param name="typeOfAd"></param>
	private static void ShowMeAnAd(TypesOfAds typeOfAd = TypesOfAds.INTERSTITIAL)
	{
		// Set before any show call, including the No_Ads path that returns early.
		TrackingComponent.CurrentIntent = TrackingComponent.AppPauseIntent.Ads;

		if(typeOfAd == TypesOfAds.PRESTITIAL)
		{
			ChartboostPlugin.showPrestitial();
			App.Player.AdsCount ++;
		}
		else if(typeOfAd == TypesOfAds.INTERSTITIAL)
		{
			//Decide which ad network will play ad on current state

			AdNetwork displayNetwork = GetAdNetworkForCurrentState();
			// No_Ads returns before AdsCount is incremented and before SaveState runs.
			if(displayNetwork == AdNetwork.No_Ads) return;
			
			App.Player.AdsCount ++;

			switch (displayNetwork)
            {
                case AdNetwork.Chartboost:
                    ChartboostPlugin.showInterstitial();
                    break;
				case AdNetwork.Applovin:
					AppLovinWrapper.ShowInterstitial (true);
					break;
				default:
                    break;
            }
		}

		App.Player.SaveState();
	}

	/// <summary>
	/// Initialize the specific ad network if it is not initialized
	/// </summary>
	/// <param name="adNetwork">The enum AdNetwork specify which network to initialize</param>
	private static void InitializeAdNetwork(AdNetwork adNetwork)
	{
		AdsComponent ads = App.GetComponent(typeof(AdsComponent)) as AdsComponent;
		switch (adNetwork)
		{
			case AdNetwork.Chartboost:
				if (!ads.ChartboostInitialized)
					ads.InitializeChartboost();
				break;
			case AdNetwork.Applovin:
				if (!ads.AppLovinInitialized)
					ads.InitializeAppLovin();
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Read the defaults settings for the Ad knobs
	/// </summary>
	/// <returns></returns>
	private static bool ReadDefaultKnobsValues()
	{
		weightsForAdNetworks = new Dictionary<string, int>();

		prestitialEnabled = false;
		showPrestitialToPurchaser = false;
		gamesToShowAds = 40;
		playerLevel_displayAd = 14;
		playerLevel_gotw = 12;
		minutes_displayAd = 10;
		playerLevel_video = 12;

		weightsForAdNetworks.Add("net1_weight", 50);
		weightsForAdNetworks.Add("net2_weight", 50);

		return true;
	}

	//-----------------------------------------------------------------------------
	//---------------------------- PUBLIC METHODS ---------------------------------
	//-----------------------------------------------------------------------------

	/// <summary>
	/// Initialize the AdsWrapper. This is only problem relevant for this class and therefore not a monosingleton.
	/// </summary>
	public static void Init()
	{
		if (!ReadKnobs())
			D.LogClientError("GB: AdsWrapper. There was an error initializing the AdsWrapper, check the log.", "default", null);

		if(!initialized) //First call to init
		{
			 // Only the first Init builds this set. Later calls re-read the knobs but keep the
			 // same set.
			 oneInTwelve = new RandomSet();
			 oneInTwelve.replacement = true;

			 oneInTwelve.add(0, 11);
			 oneInTwelve.add(1, 1);
		}


		initialized = true;
	}

	public static void Update()
	{
		// Init, and so ReadKnobs, runs on every Update for non-purchasers.
		if (isComponentRequired())
			Init ();
	}

	public static bool isComponentRequired()
	{
		return  !IsPurchaser();
	}

	/// <summary>
	/// Check to see if the player can see the merged-ads between GamesToShowInterstitials games.
	/// </summary>
	/// <returns></returns>
	public static bool InterstitialAdsEnabled()
	{
		return RunFilters(ActiveInterstitialFilters);
	}

	/// <summary>
	/// Check to see if the player can see  out of cycle ads between GamesToShowInterstitials games
	/// </summary>
	/// <returns></returns>
	public static bool InterstitialOOCEnabled()
	{
		return RunFilters(OOCInterstitialFilters);
	}

	/// <summary>
	/// Get our Filters for the OOCFLOW Context
	/// </summary>
	public static List<Func<bool>> GetOOCInterstitialFilters()
	{
		switch (SlotsApp.umbrellaGame) 
		{
			case UmbrellaGames.GameNames.COMMON:
				return new List<Func<bool> >()
				{
						NoAdsPurchasedFilter,
		    			IsPurchaserFilter,
						NonBuyerScoreFilter
				};
			default: 
				return new List<Func<bool> >()
				{
						LevelBasedFilter,
						NoAdsPurchasedFilter,
		    			IsPurchaserFilter,
						ExcludedGamesFilter
				};
	   }
    }

	/// <summary>
	/// Get our Filters for the MAIN_LOOP Context
	/// </summary>
	public static List<Func<bool>> GetMainGameLoopInterstitialFilters()
	{
		switch (SlotsApp.umbrellaGame) 
		{
			case UmbrellaGames.GameNames.COMMON:
				return new List<Func<bool> >()
				{
						NoAdsPurchasedFilter,
		    			IsPurchaserFilter,
		    			GamesPlayedFilter,
						NonBuyerScoreFilter,
						AdTimerFilter
				};
			default: 
                return new List<Func<bool> >()
				{
						LevelBasedFilter,
						NoAdsPurchasedFilter,
		    			IsPurchaserFilter,
		    			GamesPlayedFilter,
						SlotsInGameInterstitialsFilters,
						SlotsCanShowIngameInterstitialFilter,
						ExcludedGamesFilter,
						AdTimerFilter
				};
       }
    }

	/// <summary>
	/// Should we show an Ingame Interstitial ?
	/// </summary>
	/// <returns></returns>
	public static bool SlotsCanShowIngameInterstitialFilter()
	{
		// The free-spin and bonus-token checks keep an ad from interrupting a feature in progress.
		if(SlotsEngine.Instance.machine.NextToken() == SlotMachine.SpinType.FREESPIN) return false; //not on free spins
		
		if(SlotsEngine.Instance.machine.GetTokenCount(SlotMachine.SpinType.BONUS) > 0) return false; //not on bg token
		

		if(Game.tournamentMode) return false;
		
		return true;
	}

	/// <summary>
	/// Filters for the Slots product
	/// </summary>
	public static bool SlotsInGameInterstitialsFilters()
	{
		return true;
	}

	/// <summary>
	/// Does the player pass the games-played filter?
	/// </summary>
	/// <returns>True if the player has played the required number of games.</returns>
	private static bool GamesPlayedFilter()
	{
		//Get the next total
		gamesPlayed = (gamesPlayed + 1) % GamesToShowInterstitials;

		//Test to see if the player has played the required number of games
		if(gamesPlayed != 0) return false;

		return true;
	}
	
	/// <summary>
	/// Is the purchaser filter, Check to see if the player is excluded because he is a buyer.
	/// </summary>
	/// <returns>True if the player is not a buyer.</returns>
	private static bool IsPurchaserFilter()
	{
		if(IsPurchaser())
			return false; //player is a buyer

		return true;
	}

	/// <summary>
	/// Is the Ad Level Based filter, Check to see if the player is excluded based on his level.
	/// </summary>
	/// <returns>True if the player passes the required level.</returns>
	private static bool LevelBasedFilter()
	{
		// Passes at a level equal to the knob, e.g. level 14 with the default 14.
		if(App.Player.level < playerLevel_displayAd) return false; //player is not at required level.
		
		return true;
	}

	/// <summary>
	/// Filter for evaluating the minutes between ads
	/// </summary>
	/// <returns></returns>
	private static bool AdTimerFilter()
	{
		// lastAddShown starts at DateTime.MinValue, so the first check passes. With 10 minutes and
		// an ad at 12:00, the filter fails until 12:10.
		if(DateTimeCheat.UtcNow - lastAddShown < TimeSpan.FromMinutes(minutes_displayAd))
			return false;

		return true;
	}

	/// <summary>
	/// Is the NoAds purchased filter
	/// No Ads to player that has bought the no-ads offer
	/// </summary>
	/// <returns>True if the player hasn't bought the no-ads offer</returns>
	private static bool NoAdsPurchasedFilter()
	{
		// If the key is missing, it defaults to 3, which blocks ads. Only a stored value of 1 or
		// less lets this check pass.
		if (PlayerPrefs.GetInt ("player_no_ads", 3) > 1)
			return false;

		if (App.Player.no_ads	> 1) return false;

		return true;
	}

	/// <summary>
	/// Filter for excluding certain games from showing ads
	/// </summary>
	/// <returns>True if we can show the ad filter</returns>
	public static bool ExcludedGamesFilter()
	{
		return true;
	}

	/// <summary>
	/// Roll a dice for SCORE/LASTSPIN user
	/// </summary>
	/// <returns>True if we can show the ad filter</returns>
	private static bool NonBuyerScoreFilter()
	{
		return AdsNonBuyerScore.Instance.ShowAnAd();
	}

	/// <summary>
	/// Does the player have level 3?
	/// </summary>
	/// <returns>True if the player has level 3.</returns>
	private static bool LevelThreeFilter()
	{
		if(App.Player.level < 3) return false; //player is not at required level.
		
		return true;
	}

	/// <summary>
	/// ShowPrestitialToPurchaserFilter to disable prestitial only for buyers
	/// </summary>
	/// <returns>True if the prestitial can be shown</returns>
	private static bool ShowPrestitialToPurchaserFilter()
	{
		if(showPrestitialToPurchaser)
			return true;
			
		// Reached only when the knob is off. Unlike IsPurchaser, only TotalPurchase counts here,
		// not no_ads.
		if(App.Player.TotalPurchase > 0 && !showPrestitialToPurchaser)
			return false; //player is a buyer and the knob doesn't allow showing ads to buyers
		
		return true;
	}
}
