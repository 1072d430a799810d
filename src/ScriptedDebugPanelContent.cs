/*
 * Runs an in-game QA debug panel. generate builds collapsible sections of buttons, checkboxes,
 * labels and floating HUDs and wires each control to a handler in this class. Update then
 * refreshes the visible HUDs from live game state every few frames. Most handlers are thin: they
 * flip a debug flag or change player, sale, VIP, clock or reel state on a singleton, then save and
 * post notifications so other listeners redraw. generate must run before Start and Update, because
 * both write to labels and HUDs it creates. Awake subscribes UpdatePlayerStats to the notification
 * of the same name, and static flags and the log buffer keep their values when the panel is
 * rebuilt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The Generate* helpers come from ScriptedUI. Button handlers take the clicked GameObject, as
/// UIEventListener.onClick expects. Checkbox handlers take the new bool state from onStateChange.
/// </summary>
public class ScriptedDebugPanelContent : ScriptedUI {

	/// <summary>
	/// UpdatePlayerStats rewrites these value labels. They are assigned only in generate, so any
	/// stats refresh before generate has run would find them unset.
	/// </summary>
	private ScriptedLabel playerCredits;
	private ScriptedLabel playerLevel;
	private ScriptedLabel playerVipLevel;
	private ScriptedLabel lastLoad;
	private ScriptedLabel rngBoostedSpins;
	private ScriptedLabel earlySessionSpins;
	private ScriptedLabel bonusWheelBoosted;
	private ScriptedLabel engagementSpins;
	private ScriptedLabel incentiveDay;
	
	private ScriptedLabel forceBigWin;
	private ScriptedLabel forceWheelJackpot;
	private ScriptedLabel forceTenXFreeSpin;
	private ScriptedLabel giveSixtyFTUXSpins;

	/// <summary>
	/// Shows DateTimeCheat's simulated date. It is redrawn after every day or second shift and
	/// after a reset.
	/// </summary>
	private ScriptedLabel currentDate;
	/// <summary>
	/// Echoes the Time.timeScale chosen with the six speed buttons, as text set by
	/// TimeScaleSliderChange.
	/// </summary>
	private ScriptedLabel timeScaleValue;
	private ScriptedLabel githubLog;
	/// <summary>
	/// Countdown to the next new-player gift. Update rewrites it on each throttled pass.
	/// </summary>
	private ScriptedLabel newPlayerGiftTimeLeft;
	/// <summary>
	/// Holds SocialManager.MemberId. UpdatePlayerStats fills it, and it starts as a dash.
	/// </summary>
	private ScriptedLabel memberIdLabel;
	/// <summary>
	/// All date buttons share the AddDays handler. These fields let it tell which button fired by
	/// comparing the sender with each stored button's GameObject.
	/// </summary>
	private NiceButton minus21days;
	private NiceButton plus21days;
	private NiceButton minus14days;
	private NiceButton plus14days;
	private NiceButton minus1days;
	private NiceButton plus1days;

	/// <summary>
	/// AddSeconds uses the same sender comparison to shift the simulated clock by an hour, ten
	/// minutes or fifteen seconds either way.
	/// </summary>
	private NiceButton AddHours1;
	private NiceButton MinusHours1;
	private NiceButton AddMinutes10;
	private NiceButton MinusMinutes10;
	private NiceButton AddSeconds15;
	private NiceButton MinusSeconds15;

	/// <summary>
	/// The quiet day buttons call DateTimeCheat.AddDays with false as a second argument, unlike the
	/// plain ±1 buttons above the (Minimize) caption.
	/// </summary>
	private NiceButton minus1daysQuiet;
	private NiceButton plus1daysQuiet;
	/// <summary>
	/// TimeScaleSliderChange compares the sender with these to pick the new Time.timeScale.
	/// </summary>
	private NiceButton timePlusQuarter;
	private NiceButton timePlusHalf;
	private NiceButton timePluseThreeQuarter;
	private NiceButton timeOne;
	private NiceButton timePlusOneAndHalf;
	private NiceButton timePlusTwo;
	/// <summary>
	/// These are the ad toggle buttons. The two network-only handlers repaint both of the last two,
	/// because switching one network on also shows the other as OFF.
	/// </summary>
	private NiceButton videoAdsHack;
	private NiceButton chartBoostHack;
	private NiceButton appLovinHack;

	/// <summary>
	/// generate creates these floating HUDs under OtherDebugsParent. Update refreshes only those
	/// that exist and are enabled, so closed HUDs do no work.
	/// </summary>
	private ScriptedFloatingHud playerInfoDynamicHUD;
	private ScriptedFloatingHud playerALLInfoDynamicHUD;
	private ScriptedFloatingHud trackersInfoDynamicHUD;
	private ScriptedFloatingHud trackedEventsHUD;
	private ScriptedFloatingHud vipFridayDynamicHUD;
	private ScriptedFloatingHud clubPointsTrackingHUD;
	/// <summary>
	/// Created only when the current machine is a BlazingFactory. Otherwise it stays null and
	/// Update's implicit bool check skips its block.
	/// </summary>
	private ScriptedFloatingHud blazingFactoryHUD;
	private ScriptedFloatingHud lastSpinHUD;
	private ScriptedFloatingHud vaultLogicHUD;
	private ScriptedFloatingHud secretGiftLogicHUD;
	private ScriptedFloatingHud LogStackHUD;
	/// <summary>
	/// doControlsForDLogSection rebuilds this field together with the rest of the D.Log section.
	/// The add and remove handlers read its label text.
	/// </summary>
	private ScriptedTextField dLogTextField;
	private ScriptedCollapsibleSection dLogSection;
	/// <summary>
	/// Takes another player's code. SendAmbassadorCode rejects text that still contains the word
	/// Ambassador, which includes the field's initial text.
	/// </summary>
	private ScriptedTextField ambTextField;
	/// <summary>
	/// Holds one button per reel, in reel order, created only in the game scene. SetFixedResults
	/// maps button i to reel i.
	/// </summary>
	private List<NiceButton> reelButtons = new List<NiceButton>();

	/// <summary>
	/// Paired with easyHudCallbacks: each HUD added here has a text callback stored under its
	/// GameObject name.
	/// </summary>
	private List<ScriptedFloatingHud> easyFloatingHUDs = new List<ScriptedFloatingHud>();
	/// <summary>
	/// Filled with Dictionary.Add keyed by HUD name. If two easy HUDs end up with the same name,
	/// adding the second throws.
	/// </summary>
	private Dictionary<string,Func<string>> easyHudCallbacks = new Dictionary<string, Func<string>>();
	
	/// <summary>
	/// These are scene references set in the Unity inspector. The handlers that open debug panels
	/// check their reference with an implicit bool test before use.
	/// </summary>
	public Camera levelCamera;
	public Transform levelSelector;
	public Transform languageSelector;
	public UILabel SeasonalSaleStatusLabel;
	public Transform OtherDebugsParent;
	public UIPanel debugFPSPanel;
	public UIPanel debugMemoryPanel;
	public DebugInfoPanel debugInfoPanel;
	public DebugSlotsEngine debugSlotsEngine;
	public DebugLastHit debugLastHit;
	public DebugQueuedWindows debugQueuedWindowsPanel;
	public DebugCameraEvents debugCameraEventsPanel;
	public DebugRateRecommendPanel debugRateRecommendPanel;
	public DebugTutorialQueueEvents debugQueuedTutorialsPanel;
	public GameObject pauseButton;

	//Privacy Changes
	string dLogTextFieldValue = string.Empty;

	/// <summary>
	/// Section header tints are built from 0-255 channel values through To. For example To(37f) is
	/// about 0.145 and To(210f) about 0.824, giving a cyan-like tint.
	/// </summary>
	private Color section_lightBlue = new Color(To(37f), To(210f), To(210f));	
	private Color section_lightGreen = new Color(To(74f), To(218f), To(46f));
	private Color section_lightYellow= new Color(To(243f), To(246f), To(69f));	
	private Color section_orange = new Color(To(255f), To(174f), To(0f));	
	private Color section_lightPurple = new Color(To(125f), To(0f), To(255f));
	private Color section_pink = new Color(To(209f), To(0f), To(255f));
	private Color section_red = new Color(To(214f), To(0f), To(0f));
	private Color section_white = Color.white;
	private Color section_blue = new Color(To(47f), To(129f), To(255f));
	private Color section_green = new Color(To(25f), To(124f), To(0f));

	/// <summary>
	/// Button tints use the same 0-255 scheme, and some repeat section values exactly.
	/// </summary>
	private Color button_lightYellow= new Color(To(243f), To(246f), To(69f));	
	private Color button_orange = new Color(To(255f), To(174f), To(0f));	
	private Color button_lightPurple = new Color(To(125f), To(0f), To(255f));
	private Color button_pink = new Color(To(251f), To(184f), To(255f));
	private Color button_blue = new Color(To(47f), To(129f), To(255f));
	private Color button_periwinkleblue = new Color(To(204f), To(204f), To(255f));
	/// <summary>
	/// Converts an 8-bit channel value to Unity's 0-1 range: To(255f) returns 1 and To(128f) about
	/// 0.502. There is no clamping, so inputs above 255 give channels above 1.
	/// </summary>
	public static float To(float _255) {
		return _255/255f;
	}
	
	/// <summary>
	/// Static, so it keeps its value across panel rebuilds. The Spare Me Big Win UX checkbox sets
	/// it and takes its initial state from it.
	/// </summary>
	public static bool Hack_SpareMeProlongedBigWinPopups;	// for a faster play

	/// <summary>
	/// Frame counter for Update's throttle. Work runs only when the value before the increment is a
	/// multiple of targTickCount, so at 30 it runs on frames 0, 30, 60 and so on.
	/// </summary>
	private int tick = 0;
	/// <summary>
	/// Refresh period in frames. The Blazing HUD block lowers it to 10 while that HUD is enabled,
	/// and nothing in this class sets it back.
	/// </summary>
	private int targTickCount = 30;
	/// <summary>
	/// ExitApp shows this overlay and label during its countdown before the app quits.
	/// </summary>
	[SerializeField] private GameObject exitingAppWindow;
	[SerializeField] private UILabel exitingAppLabel;
	/// <summary>
	/// Cursor into the Blazing HUD grid. X is the reel column and Y the symbol row, and both are
	/// wrapped back into range on every refresh.
	/// </summary>
	private int blazSelectX;
	private int blazSelectY;
	/// <summary>
	/// Set when a reel count changes, so the next Blazing HUD pass regenerates the reels and
	/// recomputes the stats. It starts true so the first pass fills the stats rows.
	/// </summary>
	private bool regen = true;
	/// <summary>
	/// Holds every texture made by BloatTheMemory, so they stay referenced and cannot be reclaimed.
	/// </summary>
	private List<Texture2D> wastedMemory = new List<Texture2D>();
	private List<string> eventSamples = new List<string>() {
		"Game Initiated", "Club Rollover", "Wall Post", "Fast Fortune Opportunity", "Fast Fortune Start", "Fast Fortune End",
		"Double Up Result", "Average Club Rank", "Average MVP Rank", "First open store", "First package", "Transaction",
		"Max Bet", "Max Bet Hit", "Spin Spend", "Spin Win", "Free Spin Win", "Free Spins"
	};


	#region Custom Logs
	/// <summary>
	/// Shared log buffer. The Log Stack HUD shows it, Copy sends all of it to the clipboard and
	/// Clear empties it. It is static, so its text outlives the panel.
	/// </summary>
	public static string Hack_LogWithStack = string.Empty;
	/// <summary>
	/// The Log, Warn and Error checkboxes in the Debug HUDs section set these three switches.
	/// </summary>
	public static bool Hack_ShowLogs = true;
	public static bool Hack_ShowWarns = true;
	public static bool Hack_ShowError = true;

	/// <summary>
	/// Keeps the HUD text bounded by returning only the last 10,000 characters. Example: a
	/// 12,500-character buffer gives indx 2,500 and a 10,000-character tail, while a buffer of
	/// 10,000 or fewer comes back unchanged.
	/// </summary>
	private static string GetViewableHack_LogWithStack() {
		if (Hack_LogWithStack.Length > 10000) {
			int indx = Math.Max(0, Hack_LogWithStack.Length-10000);
			return Hack_LogWithStack.Substring(indx, Hack_LogWithStack.Length-indx);
		}
		return Hack_LogWithStack;
	}
	#endregion




	/// <summary>
	/// Subscribes before any handler can post UpdatePlayerStats, then applies the remembered FPS,
	/// memory and pause-button visibility.
	/// </summary>
	private void Awake() {
		NotificationCenter.DefaultCenter.AddObserver(this, "UpdatePlayerStats");
		GetRememberedSettings();
	}
	private void Start() {
		// In Start, as the labels exist only once the panel's Awake has run generate().
		UpdatePlayerStats();
	}
	/// <summary>
	/// Restores the visibility stored in ScriptedDebugPanel's statics, which the toggle handlers
	/// write, so a recreated panel matches the last choice made.
	/// </summary>
	private void GetRememberedSettings() {
		NGUITools.SetActive(debugFPSPanel.gameObject, ScriptedDebugPanel.showFPSPanel);
		NGUITools.SetActive(debugMemoryPanel.gameObject, ScriptedDebugPanel.showMemoryPanel);
		NGUITools.SetActive(pauseButton, ScriptedDebugPanel.showPauseButton);
	}
	
	/// <summary>
	/// Undoes the AddObserver from Awake so the notification stops reaching a destroyed component.
	/// </summary>
	private void OnDestroy() {
		NotificationCenter.DefaultCenter.RemoveObserver(this, "UpdatePlayerStats");
	}
	
	/// <summary>
	/// Called directly from Start and SetPlayerLevel, and again whenever any code posts the
	/// UpdatePlayerStats notification. It overwrites the credits, level, VIP level and member-id
	/// labels from live data, so generate must already have created them.
	/// </summary>
	public void UpdatePlayerStats() {
		this.playerCredits.Label.text = App.Player.credits.ToString();
		this.playerLevel.Label.text = App.Player.level.ToString();
		this.playerVipLevel.Label.text = DefaultHandler<VipHandler>.Instance.GetVIPLevel(-1, 2).ToString();
		this.memberIdLabel.Label.text = SocialManager.MemberId;
	}

	/// <summary>
	/// Returns early on all but one frame in targTickCount. On that frame it rewrites every open
	/// HUD, each block first checking that its HUD exists and is enabled, or active and enabled.
	/// </summary>
	private void Update() {
		if (tick++ % targTickCount != 0) {
			return;
		}

		// Remaining time is the gift interval minus the time since the last gift, on
		// DateTimeCheat's simulated clock. Example: an 86,400-second interval with 3 hours elapsed
		// shows 0d 21h 0m 0s. Once the gift is overdue, every component is zero or negative.
		if (newPlayerGiftTimeLeft) {
			TimeSpan timeDiff = TimeSpan.FromSeconds(SocialManager.NewPlayerGifts.TotalSecondsToGift) - (DateTimeCheat.UtcNow - SocialManager.NewPlayerGifts.LastGiftedTime);
			int seconds = timeDiff.Seconds;
			int minutes = timeDiff.Minutes;
			int hours = timeDiff.Hours;
			int days = timeDiff.Days;
			
			newPlayerGiftTimeLeft.Label.text = string.Format("{0}d {1}h {2}m {3}s", days, hours, minutes, seconds);
		}
		
		if (playerInfoDynamicHUD && playerInfoDynamicHUD.enabled) {
			// Shows only the largest non-zero unit, measured on the real clock rather than
			// DateTimeCheat. Two days five hours reads 2 days ago, and 40 minutes reads 40 minutes
			// ago.
			TimeSpan time = DateTime.UtcNow - App.Player.lastLoad;
			string timeStr = string.Empty;
			if (time.Days > 0) {
				timeStr = time.Days + " days ago\n";
			} else if (time.Hours > 0) {
				timeStr += time.Hours + " hours ago\n";
			} else if (time.Minutes > 0) {
				timeStr += time.Minutes + " minutes ago\n";
			} else {
				timeStr += time.Seconds + " seconds ago\n";
			}
			playerInfoDynamicHUD.UpdateInfo("last load", timeStr);
			// The dropoff row reads yes only while the FTUX flag is off, so the two rows never
			// both read yes.
			playerInfoDynamicHUD.UpdateInfo("in FTUX", SlotsRNGGod.isInFTUX ? "yes" : "no");
			playerInfoDynamicHUD.UpdateInfo("in FTUX dropoff", !SlotsRNGGod.isInFTUX && SlotsRNGGod.isInFTUXDropoff ? "yes" : "no");
			playerInfoDynamicHUD.UpdateInfo("RNG boosted spins",(SlotsRNGGod.boostedSpins + SlotsRNGGod.luckySpins).ToString());
			playerInfoDynamicHUD.UpdateInfo("mini boosted spins",SlotsRNGGod.fifthBoostedSpins.ToString());
			playerInfoDynamicHUD.UpdateInfo("early session spins",SlotsRNGGod.earlySessionSpins.ToString());
			playerInfoDynamicHUD.UpdateInfo("next bonus wheel boosted",SlotsRNGGod.returningUserBonusWheelBoost ? "yes\n" : "no\n");
			// Shows half of engagementRating against a fixed total of 60.
			playerInfoDynamicHUD.UpdateInfo("engagement spins", (SlotsRNGGod.engagementRating/2)+"/60");
			playerInfoDynamicHUD.UpdateInfo("engagement incentive day",SlotsRNGGod.incentiveDay.ToString());
			playerInfoDynamicHUD.UpdateInfo(" extra FTUX spins", SlotsRNGGod.extraFTUXSpins+"\n");
			string luckyDayStatus = SlotsRNGGod.isLuckyDay ? "yes" : "no";
			// With no stored roll, the null default skips the countdown. Otherwise the next try is
			// the parsed roll time plus one day, minus the real now. Example: a roll 20 hours ago
			// shows about 4:0:0, with fields unpadded.
			string luckyDayRollStr = PlayerPrefs.GetString("lucky_day_last_roll", null);
			DateTime luckyDayRollDate;
			if (luckyDayRollStr != null && DateTime.TryParse(luckyDayRollStr, out luckyDayRollDate)) {
				TimeSpan timeToNext = luckyDayRollDate.AddDays(1) - DateTime.UtcNow;
				luckyDayStatus += " (next try " + timeToNext.Hours + ":" + timeToNext.Minutes + ":" + timeToNext.Seconds + ")";
			}
			playerInfoDynamicHUD.UpdateInfo("lucky day",luckyDayStatus);
			// Shows 1/16 when no chance value has been stored yet.
			playerInfoDynamicHUD.UpdateInfo("lucky day chances","1/" + PlayerPrefs.GetInt("lucky_day_chance", 16));
			playerInfoDynamicHUD.UpdateInfo("lucky day purchase made",PlayerPrefs.GetInt("lucky_day_purchaser", 0) > 0 ? "yes\n" : "no\n");
			playerInfoDynamicHUD.UpdateInfo("device id",App.Player.uuid);
			playerInfoDynamicHUD.UpdateInfo("last/curr app ver",SlotsRNGGod.lastAppVersion + " / " + PlayerPrefs.GetString("last_app_version", string.Empty));
			playerInfoDynamicHUD.UpdateInfo("long session enable",SlotsRNGGod.longSessionEnable ? "yes" : "no");
			playerInfoDynamicHUD.UpdateInfo("long session timer",SlotsRNGGod.longSessionTimerStr());
			// The streak is the rounded whole days between streak start and next. The current day
			// adds 1 to the days since start and keeps five decimals, so 2.5 days in reads 3.5.
			playerInfoDynamicHUD.UpdateInfo("login streak (days)",Math.Round(ChallengeTracker.Instance.loginStreakNext.Subtract(ChallengeTracker.Instance.loginStreakStart).TotalDays).ToString());
			playerInfoDynamicHUD.UpdateInfo("curr login day",Math.Round(DateTimeCheat.UtcNow.Subtract(ChallengeTracker.Instance.loginStreakStart).TotalDays + 1, 5).ToString());
			playerInfoDynamicHUD.UpdateInfo("days since creation",Math.Round(DateTimeCheat.UtcNow.Subtract(App.Player.created_at).TotalDays).ToString() + "\n");
			playerInfoDynamicHUD.UpdateInfo("lifetime wins",Math.Round(App.Player.Properties.TotalWon).ToString());
			playerInfoDynamicHUD.UpdateInfo("lifetime spend",Math.Round(App.Player.Properties.TotalSpent).ToString());
			// RTP is stored as a ratio, so 0.9534 renders as 95.3%.
			playerInfoDynamicHUD.UpdateInfo("lifetime rtp",Math.Round(App.Player.Properties.RTP * 100, 1).ToString() + "%\n");

			playerInfoDynamicHUD.UpdateInfo("HACKER?",App.Player.IsHacker.ToString());
			playerInfoDynamicHUD.UpdateInfo("Why am I a HACKER?",App.Player.HackerType + "\n"); 
			
			// Math.Max with 1 guards the decimal division, so with no plays the rate shows 0
			// instead of throwing. Example: 3 wins of 8 gives 37.5%, and the float ratio 0.375 is
			// then compared with TwoMaxRatio to decide whether to add (over!).
			decimal doubleUp2x = Math.Max(App.Player.Properties.DoubleUp2XTotal, 1);
			string doubleUp2xStr = string.Empty + App.Player.Properties.DoubleUp2XWins + " / " + App.Player.Properties.DoubleUp2XTotal + " (" + (App.Player.Properties.DoubleUp2XWins / doubleUp2x * 100).ToString("0.#") + "%)";
			float doubleUp2xPercent = ((float)App.Player.Properties.DoubleUp2XWins / (float)(doubleUp2x));
			if (doubleUp2xPercent > Game.DubZilch.TwoMaxRatio) {
				doubleUp2xStr += " (over!)";
			}
			playerInfoDynamicHUD.UpdateInfo("DubUp 2x wins",doubleUp2xStr);
			
			// Same calculation for the 4x gamble, checked against FourMaxRatio.
			decimal doubleUp4x = Math.Max(App.Player.Properties.DoubleUp4XTotal, 1);
			string doubleUp4xStr = string.Empty + App.Player.Properties.DoubleUp4XWins + " / " + App.Player.Properties.DoubleUp4XTotal + " (" +  (App.Player.Properties.DoubleUp4XWins / doubleUp4x * 100 ).ToString("0.#") + "%)";
			float doubleUp4xPercent = ((float)App.Player.Properties.DoubleUp4XWins / (float)(doubleUp4x));
			if (doubleUp4xPercent > Game.DubZilch.FourMaxRatio) {
				doubleUp4xStr += " (over!)";
			}
			playerInfoDynamicHUD.UpdateInfo("DubUp 4x wins",doubleUp4xStr + "\n");
			playerInfoDynamicHUD.UpdateInfo("Newb Donation got",App.Player.Properties.ReceivedNewbDonation.ToString());
			playerInfoDynamicHUD.UpdateInfo("Num Donations got",App.Player.Properties.NumDonationsCollected.ToString());
		}

		// Reflects over every public Player property on each refresh. The break stops the whole
		// walk at the first property named hideFlags, so that property and any listed after it are
		// never shown.
		if (playerALLInfoDynamicHUD && playerALLInfoDynamicHUD.enabled) {
			foreach (PropertyInfo infoFull in typeof(Player).GetProperties()) {
				if (infoFull.Name.Equals("hideFlags"))
					break;

				// The PlayerProperties value is expanded one level. Its dictionaries and lists go
				// through PrettyPrint.printJSON under a name ending in a newline, and other values
				// through ToString. GetValue is called again for each type test.
				if ((infoFull.GetValue(App.Player,null) is PlayerProperties)) {
					foreach (PropertyInfo info in typeof(PlayerProperties).GetProperties()) {
						if ((info.GetValue(App.Player.Properties,null) is IDictionary)) {
							playerALLInfoDynamicHUD.UpdateInfo(info.Name + "\n",PrettyPrint.printJSON(info.GetValue(App.Player.Properties,null)), true);
						} else if ((info.GetValue(App.Player.Properties,null) is IList)) {
							playerALLInfoDynamicHUD.UpdateInfo(info.Name + "\n",PrettyPrint.printJSON(info.GetValue(App.Player.Properties,null)), true);
						} else {
							playerALLInfoDynamicHUD.UpdateInfo(info.Name,info.GetValue(App.Player.Properties,null).ToString());
						}
					}
				} else if ((infoFull.GetValue(App.Player,null) is IDictionary)) {
					playerALLInfoDynamicHUD.UpdateInfo(infoFull.Name + "\n",PrettyPrint.printJSON(infoFull.GetValue(App.Player,null)), true);
				} else if ((infoFull.GetValue(App.Player,null) is Queue<string>)) {
					// A Queue<string> property is written one entry at a time, with every call
					// using the same property name as the key.
					foreach (string str in (Queue<string>)infoFull.GetValue(App.Player,null)) {
						playerALLInfoDynamicHUD.UpdateInfo(infoFull.Name,str);
					}
				} else {
					playerALLInfoDynamicHUD.UpdateInfo(infoFull.Name,infoFull.GetValue(App.Player,null).ToString());
				}
			}
		}


		// Joins the vault's debug lines, each followed by a newline, into the single nfo row.
		if (vaultLogicHUD && vaultLogicHUD.isActiveAndEnabled) {
			string[] str = VaultEconomy.DebugLogicLogs.ToArray();
			string finalStr = string.Empty;
			for (int i = 0; i < str.Length; i++) {
				finalStr += str[i] + "\n";
			}
			vaultLogicHUD.UpdateInfo("nfo", finalStr, false);
		}
		// Shows at most the last 10,000 characters of the shared log, through
		// GetViewableHack_LogWithStack.
		if (LogStackHUD && LogStackHUD.isActiveAndEnabled) {
			LogStackHUD.UpdateInfo("nfo", GetViewableHack_LogWithStack(), false);
		}
		if (secretGiftLogicHUD && secretGiftLogicHUD.isActiveAndEnabled) {
			secretGiftLogicHUD.UpdateInfo("nfo", Economy.BetPlacedDebugLog, false);
		}
		// Also needs a ClubManager, because its DebugTraceClubPoints list is the source of the
		// text.
		if (clubPointsTrackingHUD && clubPointsTrackingHUD.isActiveAndEnabled && ClubManager.Instance != null) {
			string[] str = ClubManager.Instance.DebugTraceClubPoints.ToArray();
			string finalStr = string.Empty;
			for (int i = 0; i < str.Length; i++) {
				finalStr += str[i] + "\n";
			}
			clubPointsTrackingHUD.UpdateInfo("nfo", finalStr, false);
		}
		// Interactive reel-strip editor for a BlazingFactory machine. The refresh period drops to
		// 10 frames so held keys respond faster. Arrow keys move the cursor, and plus or minus
		// changes the selected symbol's count on the selected reel.
		if (blazingFactoryHUD && blazingFactoryHUD.enabled) {
			targTickCount = 10;
			BlazingFactorySlotMachine machine = (BlazingFactorySlotMachine)MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine;
			// GetKey stays true while a key is held, so holding an arrow moves one step on every
			// pass: about six steps a second at 60 frames per second with the 10-frame period.
			if (Input.GetKey(KeyCode.UpArrow))
				blazSelectY--;
			if (Input.GetKey(KeyCode.DownArrow))
				blazSelectY++;
			if (Input.GetKey(KeyCode.LeftArrow))
				blazSelectX--;
			if (Input.GetKey(KeyCode.RightArrow))
				blazSelectX++;
			// Wraps the cursor in both directions. Example with 5 symbols: a Y of -1 becomes 4 and
			// a Y of 5 becomes 0. The same applies to X with numberOfReels, and one step per pass
			// keeps a single correction enough.
			if (blazSelectY < 0)
				blazSelectY += machine.blazingSymbols.Count;
			blazSelectY = blazSelectY % machine.blazingSymbols.Count;
			if (blazSelectX < 0)
				blazSelectX += machine.numberOfReels;
			blazSelectX = blazSelectX % machine.numberOfReels;
						
			// i counts rows in the order blazingSymbols.Values yields them. blazSelectY indexes
			// that same order.
			int i = 0;
			foreach (BlazingSymbol symbol in machine.blazingSymbols.Values) {
				string s = string.Empty;
				for (int j = 0; j < machine.numberOfReels; j++) {
					bool selected = j == blazSelectX && i == blazSelectY;
					if (selected) {
						// Plus, equals or keypad plus adds one of this symbol to reel j and
						// schedules a regeneration for after the grid is drawn.
						if (Input.GetKey(KeyCode.KeypadPlus) ||
							Input.GetKey(KeyCode.Equals) ||
							Input.GetKey(KeyCode.Plus)) {
							regen = true;
							machine.blazingReels[j].inc(symbol);
						}
					}
					if (selected) {
						if (Input.GetKey(KeyCode.KeypadMinus) ||
							Input.GetKey(KeyCode.Minus)) {
							regen = true;
							machine.blazingReels[j].dec(symbol);
						}
					}
					// Each cell is padded with spaces, and the selected cell is bracketed, such as
					// [3] among plain counts.
					s += "          " + (selected?"[":" ") + machine.blazingReels[j].count(symbol) + (selected?"]":" ");
				}
				blazingFactoryHUD.UpdateInfo(symbol.symbol, s);
				i++;
			}
			
			// Regenerates the strips and recomputes cycle, hits, pay and RTP only after a change,
			// so an unchanged machine is not recalculated on every pass.
			if (regen) {
				regen = false;
				machine.regenerateReels();
				machine.CalcAndPrintRTP(false);
				blazingFactoryHUD.UpdateInfo("cycle", machine.totalCycle.ToString());
				blazingFactoryHUD.UpdateInfo("hits", machine.totalHitCycle.ToString());
				// The hit rate is shown as perc(hits, cycle), followed by the average spacing
				// div(cycle, hits) in brackets.
				blazingFactoryHUD.UpdateInfo("hitrate", machine.perc(machine.totalHitCycle, machine.totalCycle) + " (every " + machine.div(machine.totalCycle, machine.totalHitCycle) + ")");
				blazingFactoryHUD.UpdateInfo("total pay", machine.totalRTP.ToString());
				blazingFactoryHUD.UpdateInfo("RTP", machine.perc(machine.totalRTP, machine.totalCycle));
			}
		}
		// Copies the slots engine's last-spin debug fields and the machine's breakdown text as
		// they are.
		if (lastSpinHUD && lastSpinHUD.enabled) {
			SlotsEngine se = MonoSingletonSelfGenerating<SlotsEngine>.Instance;
			lastSpinHUD.UpdateInfo("Start Balance", se.debugStartBalance);
			lastSpinHUD.UpdateInfo("Spin Cost       ", se.debugSpinCost);
			lastSpinHUD.UpdateInfo("Bet Level       ", se.debugBetLevel);
			lastSpinHUD.UpdateInfo("Total Payout ", se.debugTotalPayout);
			lastSpinHUD.UpdateInfo("End Balance  ", se.debugEndBalance);
			lastSpinHUD.UpdateInfo("---- Breakdown ----", se.machine.debugBreakdown);
		}

		// The easy HUDs are refreshed last, on the same throttled frames as the rest.
		this.UpdateEasyFloatingHUDs();
	}
	
	/// <summary>
	/// Creates a HUD whose single nfo row shows whatever stringFunction returns, plus a button in
	/// parent that opens it. The callback runs once now to seed the row, then again on every
	/// throttled refresh while the HUD is active.
	/// </summary>
	private void AddEasyFloatingHUD(ScriptedUI parent, string hudName, Func<string> stringFunction, Color buttonColor, bool wideHUD = false) {
		ScriptedFloatingHud easyHUD;
		if(wideHUD) {
			easyHUD = GenerateScriptedFloatingHudWide(hudName, OtherDebugsParent);
		}
		else {
			easyHUD = GenerateScriptedFloatingHud(hudName, OtherDebugsParent);
		}
		easyHUD.AddInfo("nfo", stringFunction.Invoke(), false);
		
		// OnClickEasyHUDButton strips the (EZHUD) suffix to find this HUD again, so the button
		// label and HUD name must begin with the same hudName.
		NiceButton button = parent.GenerateButton(hudName + " (EZHUD)", buttonColor, 0f, 80f);
		UIEventListener.Get(button.gameObject).onClick += OnClickEasyHUDButton;
		
		this.easyFloatingHUDs.Add(easyHUD);
		// Keyed by easyHUD.name, the name the generator gave the HUD object. The click handler
		// relies on that name containing hudName.
		this.easyHudCallbacks.Add(easyHUD.name, stringFunction);
		
	}
	
	/// <summary>
	/// Recovers hudName from the button object's name by removing the ScriptedButton_ prefix and
	/// the (EZHUD) suffix, then activates every easy HUD whose name contains it. Example:
	/// ScriptedButton_Test Time (EZHUD) yields Test Time.
	/// </summary>
	private void OnClickEasyHUDButton(GameObject sender) {
		string hudName = sender.name.Replace("ScriptedButton_", string.Empty);
		hudName = hudName.Replace(" (EZHUD)", string.Empty);
		
		for(int i = 0; i < easyFloatingHUDs.Count; i++) {
			// Matches with Contains rather than equality, so a name that is part of another HUD's
			// name opens both HUDs.
			if(easyFloatingHUDs[i] != null && easyFloatingHUDs[i].name.Contains(hudName)) {
				NGUITools.SetActive(easyFloatingHUDs[i].gameObject, true);
			}
		}
	}
	
	/// <summary>
	/// Refreshes only active HUDs that have a registered callback, so a hidden HUD never runs its
	/// callback.
	/// </summary>
	private void UpdateEasyFloatingHUDs() {
		for(int i = 0; i < this.easyFloatingHUDs.Count; i++) {
			if(this.easyFloatingHUDs[i] != null && this.easyFloatingHUDs[i].isActiveAndEnabled && this.easyHudCallbacks.ContainsKey(this.easyFloatingHUDs[i].name)) {
				this.easyFloatingHUDs[i].UpdateInfo("nfo", this.easyHudCallbacks[this.easyFloatingHUDs[i].name].Invoke());
			}
		}
	}
	
	/// <summary>
	/// Builds every section in display order and assigns the label, button and HUD fields the rest
	/// of the class uses. Some sections depend on scene and machine: Main Menu/Lobby appears only
	/// in the lobby, Reel Cheats only in the game scene, and the Blazing Factory section and HUD
	/// only for that machine type. The donation reset appears only when SocialManager is available,
	/// and each LTO button only when SalesHandler allows that sale.
	/// </summary>
	public void generate() {
		//Tracker plugin
		ScriptedCollapsibleSection collapsible = this.GenerateCollapsibleSection(this.section_lightBlue, "Plugin Tracker");
		// GenerateTable's first argument is the column count, as the reel table's numCol shows
		// further down.
		ScriptedTable table = collapsible.GenerateTable(2, UITable.Direction.Down, 20, 20, false, true, false);
		//Github info
		NiceButton button = table.GenerateButton("Github Log", this.button_pink);
		UIEventListener.Get(button.gameObject).onClick += OnClickGithubInfoPanel;
		//Tracker info
		button = table.GenerateButton("Trackers", this.button_pink);
		UIEventListener.Get(button.gameObject).onClick += OnClickTrackersInfoPanel;

		//AdNetworks, video event logger, purchases
		ScriptedTable logsTable = collapsible.GenerateTable(2, UITable.Direction.Down, 20, 20, false, true, false);
		//Ad network info
		button = logsTable.GenerateButton("Ads & Videos", this.button_pink);
		UIEventListener.Get(button.gameObject).onClick += OnClickAdNetworksInfoPanel;
		//Purchase bridge info
		button = logsTable.GenerateButton("Purchases", this.button_pink);
		UIEventListener.Get(button.gameObject).onClick += OnClickPurchaseBridgeInfoPanel;

		ScriptedTable nonBuyerScoreTable = collapsible.GenerateTable(1, UITable.Direction.Down, 20, 20, false, true, false);
		button = nonBuyerScoreTable.GenerateButton("Non-Buyer Score -10", Color.red);
		UIEventListener.Get(button.gameObject).onClick += OnClickNonBuyerScoreMinusTen;
		button = nonBuyerScoreTable.GenerateButton("Non-Buyer Score +10", Color.blue);
		UIEventListener.Get(button.gameObject).onClick += OnClickNonBuyerScorePlusTen;



		//Debug Events send over tracker logic
		ScriptedTable trackerTable = collapsible.GenerateTable(1, UITable.Direction.Down, 20, 20, false, true, false);
		button = trackerTable.GenerateButton("Debug Events", Color.red);
		UIEventListener.Get(button.gameObject).onClick += OnClickDebugTrackingEvents;
		
		// Tracker HUD, Tracked Events HUD, Random HUD
		trackersInfoDynamicHUD = GenerateScriptedFloatingHud("Tracker HUD", OtherDebugsParent);
		trackedEventsHUD = GenerateScriptedFloatingHud("Tracked Events HUD", OtherDebugsParent);
		playerInfoDynamicHUD = GenerateScriptedFloatingHud("Random HUD", OtherDebugsParent);
		// Rows are seeded in display order. A value ending in a newline leaves a gap before the
		// next group, and Update later rewrites each key with fresh text.
		playerInfoDynamicHUD.AddInfo("PLAYER INFO","");
		playerInfoDynamicHUD.AddInfo("last load","\n");
		playerInfoDynamicHUD.AddInfo("in FTUX","");
		playerInfoDynamicHUD.AddInfo("in FTUX dropoff","");
		playerInfoDynamicHUD.AddInfo("RNG boosted spins","");
		playerInfoDynamicHUD.AddInfo("mini boosted spins","");
		playerInfoDynamicHUD.AddInfo("early session spins","");
		playerInfoDynamicHUD.AddInfo("next bonus wheel boosted","\n");
		playerInfoDynamicHUD.AddInfo("engagement spins","");
		playerInfoDynamicHUD.AddInfo("engagement incentive day","");
		playerInfoDynamicHUD.AddInfo(" extra FTUX spins","\n");
		playerInfoDynamicHUD.AddInfo("lucky day","");
		playerInfoDynamicHUD.AddInfo("lucky day chances","");
		playerInfoDynamicHUD.AddInfo("lucky day purchase made","\n");
		playerInfoDynamicHUD.AddInfo("device id","");
		playerInfoDynamicHUD.AddInfo("last/curr app ver","");
		playerInfoDynamicHUD.AddInfo("long session enable","");
		playerInfoDynamicHUD.AddInfo("long session timer","");
		playerInfoDynamicHUD.AddInfo("login streak (days)","");
		playerInfoDynamicHUD.AddInfo("curr login day","");
		playerInfoDynamicHUD.AddInfo("days since creation","");
		playerInfoDynamicHUD.AddInfo("lifetime wins","");
		playerInfoDynamicHUD.AddInfo("lifetime spend","");
		playerInfoDynamicHUD.AddInfo("lifetime rtp","\n");
		playerInfoDynamicHUD.AddInfo("HACKER?","");
		playerInfoDynamicHUD.AddInfo("Why am I a HACKER?","");
		playerInfoDynamicHUD.AddInfo("DubUp 2x wins","");
		playerInfoDynamicHUD.AddInfo("DubUp 4x wins","");
		playerInfoDynamicHUD.AddInfo("Newb Donation got","");
		playerInfoDynamicHUD.AddInfo("Num Donations got","");

		// Starts with only a header row. Update adds the reflected property rows on each pass.
		playerALLInfoDynamicHUD = GenerateScriptedFloatingHud("All Player Data", OtherDebugsParent);
		playerALLInfoDynamicHUD.AddInfo("PLAYER DATA","\n");

		vipFridayDynamicHUD = GenerateScriptedFloatingHud("VIP HUD", OtherDebugsParent);

		clubPointsTrackingHUD = GenerateScriptedFloatingHud("CLUB POINTS GAINS", OtherDebugsParent);
		// The placeholder nfo row is the key Update rewrites with the club point trace.
		clubPointsTrackingHUD.AddInfo("nfo", "info", false);
		
		// Only BlazingFactory machines get this HUD, with one row per symbol plus five stats rows.
		// Update's Blazing block casts the machine to the same type.
		if (MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.type == SlotMachine.MachineType.BlazingFactory) {
			blazingFactoryHUD = GenerateScriptedFloatingHud("Blazing HUD", OtherDebugsParent);
			BlazingFactorySlotMachine machine = (BlazingFactorySlotMachine)MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine;
			foreach (BlazingSymbol symbol in machine.blazingSymbols.Values) {
				blazingFactoryHUD.AddInfo(symbol.symbol,string.Empty);
			}
			blazingFactoryHUD.AddInfo("cycle",string.Empty);
			blazingFactoryHUD.AddInfo("hits",string.Empty);
			blazingFactoryHUD.AddInfo("hitrate",string.Empty);
			blazingFactoryHUD.AddInfo("total pay",string.Empty);
			blazingFactoryHUD.AddInfo("RTP",string.Empty);
		}

		lastSpinHUD = GenerateScriptedFloatingHud("Last Spin Breakdown", OtherDebugsParent);
		lastSpinHUD.AddInfo("Start Balance",string.Empty);
		lastSpinHUD.AddInfo("Spin Cost       ",string.Empty);
		lastSpinHUD.AddInfo("Bet Level       ",string.Empty);
		lastSpinHUD.AddInfo("Total Payout ",string.Empty);
		lastSpinHUD.AddInfo("End Balance  ",string.Empty);
		lastSpinHUD.AddInfo("---- Breakdown ----","\n");

		// Wide HUDs for long multi-line logs, each with a single nfo row that a show button opens.
		vaultLogicHUD = GenerateScriptedFloatingHudWide("Vault Logic HUD", OtherDebugsParent);
		vaultLogicHUD.AddInfo("nfo", "---", false);

		LogStackHUD = GenerateScriptedFloatingHudWide("Log Stack HUD", OtherDebugsParent);
		LogStackHUD.AddInfo("nfo", "---", false);

	
		secretGiftLogicHUD = GenerateScriptedFloatingHudWide("Secret Gift HUD", OtherDebugsParent);
		secretGiftLogicHUD.AddInfo("nfo", "---", false);

		//General machine stuff
		collapsible = this.GenerateCollapsibleSection(this.section_lightGreen, "General");
		// Two-column table holding the machine selector and language selector buttons.
		ScriptedTable noCheatLevelTable = collapsible.GenerateTable(2, UITable.Direction.Down, 20, 20, false, true, false);
		button = noCheatLevelTable.GenerateButton("Machines", this.button_orange);
		UIEventListener.Get(button.gameObject).onClick += this.ShowLevelSelector;
		button = noCheatLevelTable.GenerateButton("Languages", this.button_orange);
		UIEventListener.Get(button.gameObject).onClick += this.ShowLanguageSelector;
		
		button = collapsible.GenerateButton("Track as whitelisted", this.button_orange);
		UIEventListener.Get(button.gameObject).onClick += OnClickSwitchToWhiteListedDevice;

		// Two ways to remove the panel. The blue button destroys only the panel object. The red
		// one also sets the instantiator's don't-show flag and destroys the instantiator.
		button = collapsible.GenerateButton("Destroy This Whole Panel\n(until scene change)", Color.blue);
		UIEventListener.Get(button.gameObject).onClick += onDestroyThisPanel;
		button = collapsible.GenerateButton("Destroy This Whole Panel\n(until app restart)", Color.red);
		UIEventListener.Get(button.gameObject).onClick += onDestroyThisPanelForever;
		
		button = collapsible.GenerateButton("Show Pause Button", Color.red);
		UIEventListener.Get(button.gameObject).onClick += onShowPauseButton;
		
		// Starts an allocation loop that never ends; see BloatTheMemory.
		button = collapsible.GenerateButton("MEMORY BLOAT (!CRASH!)", Color.red);
		UIEventListener.Get(button.gameObject).onClick += BloatMemory;

		collapsible.GenerateSpace();

		collapsible.GenerateLabel("Push Notifications", 0, 0);
		button = collapsible.GenerateButton("Send All (2sec delays)", Color.blue);
		UIEventListener.Get(button.gameObject).onClick += ForceAllPushNotifs;
	
		collapsible.GenerateSpace();

		button = collapsible.GenerateButton("Log Amplitude Event Knobs", Color.blue);
		UIEventListener.Get(button.gameObject).onClick += LogAmplitudeEvents;


		//Resetting Popups
		collapsible = this.GenerateCollapsibleSection(this.section_lightPurple, "Resets");

		button = collapsible.GenerateButton("Bonus Collect: 30sec Reset", this.button_periwinkleblue);
		UIEventListener.Get(button.gameObject).onClick += this.ThirtySecLeftBonusCollect;
		
		button = collapsible.GenerateButton("Reset All Bonuses", this.button_lightPurple);
		UIEventListener.Get(button.gameObject).onClick += this.ResetBonusCollect;
		
		button = collapsible.GenerateButton("Reset Machine Levels", this.button_lightYellow);
		UIEventListener.Get(button.gameObject).onClick += this.ResetMachineLevels;
		
		button = collapsible.GenerateButton("Reset More Games Bonus", this.button_lightYellow);
		UIEventListener.Get(button.gameObject).onClick += this.ResetMoreGamesClick;

		if (FD.IsAvailable<SocialManager>()) {
			button = collapsible.GenerateButton("Reset Donations Received", this.button_blue);
			UIEventListener.Get(button.gameObject).onClick += this.ResetDonationsReceived;
		}

		button = collapsible.GenerateButton("Clear 3-Star", this.button_lightYellow);
		UIEventListener.Get(button.gameObject).onClick += this.deleteBigWinData;
		
		collapsible.GenerateSpace();

		button = collapsible.GenerateButton("Send VIP Friday Gift", this.button_lightYellow);
		UIEventListener.Get(button.gameObject).onClick += this.ShowVIPRecognitionFriday;
		
		collapsible.GenerateSpace();

		button = collapsible.GenerateButton("Show Club Report", this.button_lightPurple);
		UIEventListener.Get(button.gameObject).onClick += this.OnShowClubReport;

		collapsible.GenerateSpace();

		// Toggles the BonusWheelManager object on and off. The four captions below state the
		// trade-off for the date hacks.
		button = collapsible.GenerateButton("Tell BonusWheelManager to STFU", this.button_orange, 0, 100);
		UIEventListener.Get(button.gameObject).onClick += this.BonusWheelManagerSTFU;
		
		collapsible.GenerateLabel("(^ allows refresh-on-minimize ^)", 600);

		collapsible.GenerateLabel("(^       date hacks to work        ^)", 600);

		collapsible.GenerateLabel("(^  but will make BonusWheel  ^)", 600);
		
		collapsible.GenerateLabel("(^        not work properly ;(        ^)", 600);




		//Player things
		collapsible = this.GenerateCollapsibleSection(this.section_lightYellow, "Player");
		// Two-column credits row: a caption on the left and playerCredits on the right, filled by
		// UpdatePlayerStats.
		ScriptedTable creditsTable = collapsible.GenerateTable(2, UITable.Direction.Down, 10, 10, false, true, false);
		creditsTable.GenerateLabel("Credits:", 275);
		playerCredits = creditsTable.GenerateLabel("no credits info!", 275);
		// Credit adjusters. -50% and +50% round down to a multiple of the machine's betBaseMult.
		// -bet and +bet move by the current play price, and +10 bet by ten times that price.
		ScriptedTable creditsTable2 = collapsible.GenerateTable(3, UITable.Direction.Down, 10, 10, false, true, false);
		button = creditsTable2.GenerateButton("-50%", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnMinus50PercentButtonClicked;
		button = creditsTable2.GenerateButton("initial", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnSetInitCreditsButtonClicked;
		button = creditsTable2.GenerateButton("-bet", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnDecCurrentBetCreditsButtonClicked;		
		ScriptedTable creditsTable3 = collapsible.GenerateTable(3, UITable.Direction.Down, 10, 10, false, true, false);
		button = creditsTable3.GenerateButton("+50%", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnPlus50PercentButtonClicked;
		button = creditsTable3.GenerateButton("+10 bet", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnIncCurrentBetX10CreditsButtonClicked;
		button = creditsTable3.GenerateButton("+bet", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnIncCurrentBetCreditsButtonClicked;

		ScriptedTable levelTable = collapsible.GenerateTable(2, UITable.Direction.Down, 10, 10, false, true, false);
		levelTable.GenerateLabel("Level", 275);
		playerLevel = levelTable.GenerateLabel("54", 275);
		// Five columns for -25%, -, +, +25 and +100. Each one ends in SetPlayerLevel.
		ScriptedTable levelTable2 = collapsible.GenerateTable(5, UITable.Direction.Down, 20, 10, false, true, false);
		button = levelTable2.GenerateButton("-25%", button_blue, 100);
		UIEventListener.Get(button.gameObject).onClick += this.OnLevelDownPercentButtonClicked;
		button = levelTable2.GenerateButton(" - ", button_blue, 80);
		UIEventListener.Get(button.gameObject).onClick += this.OnLevelDownButtonClicked;
		button = levelTable2.GenerateButton(" + ", button_blue, 80);
		UIEventListener.Get(button.gameObject).onClick += this.OnLevelUpButtonClicked;		
		button = levelTable2.GenerateButton("+25", button_blue, 100);
		UIEventListener.Get(button.gameObject).onClick += this.OnLevelUpBigButtonClicked;		
		button = levelTable2.GenerateButton("+100", button_blue, 100);
		UIEventListener.Get(button.gameObject).onClick += this.OnLevelUpHugeButtonClicked;
		
		button = collapsible.GenerateButton("Reset Player", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnResetPlayerButtonClicked;

		// Update refreshes this label with the new-player gift countdown.
		ScriptedTable newPlayerGiftTable = collapsible.GenerateTable(2);
		newPlayerGiftTable.GenerateLabel("New Player Gift Time:", 275);
		newPlayerGiftTimeLeft = newPlayerGiftTable.GenerateLabel("uninitialized", 275);

	
		//Main Menu things
		if(Game.currentScene == Game.GameScenes.Lobby) {
			// Lobby-only tools: simulating startup popups, forcing a jackpot on the next bonus
			// wheel spin, and downloading every machine.
			collapsible = this.GenerateCollapsibleSection(this.section_orange, "Main Menu/Lobby");
			ScriptedTable lobbyTabl = collapsible.GenerateTable(2);

			button = lobbyTabl.GenerateButton("Simulate Startup Popups", Color.blue);
			UIEventListener.Get(button.gameObject).onClick += this.SimulateStartupPopups;

			collapsible.GenerateLabel("Bonus Wheel",0);
			button = collapsible.GenerateButton("Next Spin = Jackpot", Color.cyan);
			UIEventListener.Get(button.gameObject).onClick += this.OnBonusWheelJackpotClicked;

			collapsible.GenerateLabel("Download Machines",0);
			button = collapsible.GenerateButton("Download All Machines", Color.green);
			UIEventListener.Get(button.gameObject).onClick += this.OnDownloadAllClicked;
		}


		//Reel Cheats
		if(Game.currentScene == Game.GameScenes.game) {
			// Game-scene reel cheats. Each checkbox starts from the slots engine's current flag,
			// so a rebuilt panel shows which cheats are still on.
			collapsible = this.GenerateCollapsibleSection(this.section_orange, "Reel Cheats");

			ScriptedCheckbox checkbox;
			ScriptedTable cheatTable = collapsible.GenerateTable(2, UITable.Direction.Down, 10, 10, false, true, false);

			// A cheat appears only when the machine has that feature. Free spins and minigames
			// need non-empty info text, and scatter and jackpot need the sc or jp symbol.
			if (MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.freespinSymbolInfo != string.Empty) {
				checkbox = cheatTable.GenerateCheckbox(false, true, false);
				checkbox.Checkbox.isChecked = MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceFreespin;
				checkbox.Checkbox.onStateChange += this.OnForceFreespinClicked;
				cheatTable.GenerateLabel(MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.freespinSymbolInfo, 325);
				checkbox.gameObject.SetActive(true);
			}
			
			if (MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.minigameSymbolInfo != string.Empty) {
				checkbox = cheatTable.GenerateCheckbox(false, true, false);
				checkbox.Checkbox.isChecked = MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceMinigame;
				checkbox.Checkbox.onStateChange += this.OnForceMinigameClicked;
				cheatTable.GenerateLabel(MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.minigameSymbolInfo, 325);
				checkbox.gameObject.SetActive(true);
			}

			if (MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.IsSymbolAvailable("sc")) {
				checkbox = cheatTable.GenerateCheckbox(false, true, false);
				checkbox.Checkbox.isChecked = MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceScatter;
				checkbox.Checkbox.onStateChange += this.OnForceScatterClicked;
				cheatTable.GenerateLabel("Get a Scatter", 325);
				checkbox.gameObject.SetActive(true);
			}

			if (MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.IsSymbolAvailable("jp")) {
				checkbox = cheatTable.GenerateCheckbox(false, true, false);
				checkbox.Checkbox.isChecked = MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceJackpot;
				checkbox.Checkbox.onStateChange += this.OnForceJackpotClicked;
				checkbox.gameObject.SetActive(true);
				cheatTable.GenerateLabel("Get the Jackpot", 325);

				checkbox = cheatTable.GenerateCheckbox(false, true, false);
				checkbox.Checkbox.isChecked = MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugGuaranteeJackpotSymbols;
				checkbox.Checkbox.onStateChange += this.OnGuaranteeJackpotSymbolsClicked;
				checkbox.gameObject.SetActive(true);
				cheatTable.GenerateLabel("Get Jackpot Symbols", 325);
			}

			// Use Fixed Line always appears. Toggling it also pushes the reel buttons' current
			// symbols into debugFixedResults.
			checkbox = cheatTable.GenerateCheckbox(false, true, false);
			checkbox.Checkbox.isChecked = MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceFixed;
			checkbox.Checkbox.onStateChange += this.OnCheatEnabledCheckboxClicked;
			cheatTable.GenerateLabel("Use Fixed Line", 325);
			
			ScriptedTable reelTable;
			// Up to 8 reel buttons sit in one row, and 9 or more switch to three columns. So 5
			// reels give 5 columns, and 9 reels give a 3 by 3 grid.
			int numReelButtons = MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.numberOfReels;
			int numCol = ((numReelButtons < 9) ? numReelButtons : 3);
			reelTable = collapsible.GenerateTable(numCol, UITable.Direction.Down, 10, 10, false, true, false);
			for (int i = 0; i < numReelButtons; i++) {
				// Every reel starts at ??, which means no fixed symbol. Clicks cycle the button
				// through the machine's symbols.
				this.reelButtons.Add(reelTable.GenerateButton("??", Color.gray, 80f, 80f));
				UIEventListener.Get(this.reelButtons[this.reelButtons.Count-1].gameObject).onClick += OnSetToNextSymbol;
			}
			collapsible.GenerateSpace(325, 10);
			
			ScriptedTable otherReelTable = collapsible.GenerateTable(1, UITable.Direction.Down, 10, 10, false, true, false);
			// TheFruit machines get three presets that fill reel buttons with symbols from fixed
			// sets and push them as fixed results.
			if (MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.type == SlotMachine.MachineType.TheFruit) {
				button = otherReelTable.GenerateButton("Make All Fruit Scatter", this.button_lightYellow, 350);
				UIEventListener.Get(button.gameObject).onClick += this.OnTheFruitScatter1Clicked;
				button = otherReelTable.GenerateButton("Make All Bar Scatter", this.button_lightYellow, 350);
				UIEventListener.Get(button.gameObject).onClick += this.OnTheFruitScatter2Clicked;
				button = otherReelTable.GenerateButton("Randomly Make Two 7s", this.button_lightYellow, 350);
				UIEventListener.Get(button.gameObject).onClick += this.OnTheFruitScatter3Clicked;
			}

			collapsible.GenerateSpace(325, 50);
			
			ScriptedTable miscellaeneousTable = collapsible.GenerateTable(2, UITable.Direction.Down, 10, 10, false, true, false);
			checkbox = miscellaeneousTable.GenerateCheckbox(false, true, false);
			// Each of these checkboxes starts from the flag it controls, so settings made before
			// the panel was built are shown correctly.
			checkbox.Checkbox.isChecked = PlayerScore.Instance.forceFastExp;
			checkbox.Checkbox.onStateChange += this.OnEarnFastExperienceClicked;
			miscellaeneousTable.GenerateLabel("Ludicrous EXP", 325);
			
			checkbox = miscellaeneousTable.GenerateCheckbox(false, true, false);
			checkbox.Checkbox.isChecked = PlayerScore.Instance.forceNoExp;
			checkbox.Checkbox.onStateChange += this.OnEarnNoExperienceClicked;
			miscellaeneousTable.GenerateLabel("No EXP",325);
			
			checkbox = miscellaeneousTable.GenerateCheckbox(false, true, false);
			checkbox.Checkbox.isChecked = MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugGetBigWins;
			checkbox.Checkbox.onStateChange += this.OnGetBigWinsClicked;
			miscellaeneousTable.GenerateLabel("Big Wins (not guaranteed)", 325);
			
			checkbox = miscellaeneousTable.GenerateCheckbox(false, true, false);
			checkbox.Checkbox.isChecked = Hack_SpareMeProlongedBigWinPopups;
			checkbox.Checkbox.onStateChange += this.OnHackBigWinPopups;
			miscellaeneousTable.GenerateLabel("Spare Me Big Win UX", 325);
			
			checkbox = miscellaeneousTable.GenerateCheckbox(false, true, false);
			checkbox.Checkbox.isChecked = MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceDoubleUp;
			checkbox.Checkbox.onStateChange += this.OnForceDoubleUpClicked;
			miscellaeneousTable.GenerateLabel("Force Double Up",325);
			
			checkbox = miscellaeneousTable.GenerateCheckbox(false, true, false);
			checkbox.Checkbox.isChecked = MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceRubies;
			checkbox.Checkbox.onStateChange += this.OnForceRubiesClicked;
			miscellaeneousTable.GenerateLabel("Force Rubies",325);
			
			checkbox = miscellaeneousTable.GenerateCheckbox(false, true, false);
			checkbox.Checkbox.isChecked = MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceLoss;
			checkbox.Checkbox.onStateChange += this.OnForceLossClicked;
			miscellaeneousTable.GenerateLabel("Force Loss",325);
			
			checkbox = miscellaeneousTable.GenerateCheckbox(false, true, false);
			checkbox.Checkbox.isChecked = Game.DubZilch.cheat;
			checkbox.Checkbox.onStateChange += this.ToggleDoubleUpWinHack;
			miscellaeneousTable.GenerateLabel("Force Win Double Up",325);
			
			collapsible.GenerateSpace(325,75);

			// Queen's Favor tools appear only when its manager exists. The caption switches to
			// House Prize when IsHousePrize is set.
			if (QueensFavorManager.Instance != null) {
				ScriptedTable queensAndHousTable = collapsible.GenerateTable(2, UITable.Direction.Down, 10, 10, false, true, false);
				queensAndHousTable.GenerateLabel(QueensFavorManager.IsHousePrize ? "House Prize" : "Queen's Favor");
				button = queensAndHousTable.GenerateButton("RESET", Color.red);
				UIEventListener.Get(button.gameObject).onClick += this.ResetQueensFavor;
				
				// The +50% button calls Gain50PercentProgress. The 1k%, 10k% and 100k% buttons
				// pass 10, 100 and 1000 to GainMultiProgress.
				button = queensAndHousTable.GenerateButton("+50% wins", button_pink, 250);
				UIEventListener.Get(button.gameObject).onClick += this.QueensAddWin;
				button = queensAndHousTable.GenerateButton("+1k% wins", button_pink, 250);
				UIEventListener.Get(button.gameObject).onClick += this.QueensAddWin10;
				button = queensAndHousTable.GenerateButton("+10k% wins", button_pink, 250);
				UIEventListener.Get(button.gameObject).onClick += this.QueensAddWin100;
				button = queensAndHousTable.GenerateButton("+100k% wins", button_pink, 250);
				UIEventListener.Get(button.gameObject).onClick += this.QueensAddWin1000;
				button = queensAndHousTable.GenerateButton("-75% spins", button_pink, 250);
				UIEventListener.Get(button.gameObject).onClick += this.QueensSubtractSpin;
			}
		}


		
		//RNG God
		collapsible = this.GenerateCollapsibleSection(this.section_blue, "RNG God");
		// One column of buttons that set SlotsRNGGod state directly or call its debug methods.
		ScriptedTable rngTable = collapsible.GenerateTable(1, UITable.Direction.Down, 10, 10, false, true, false);
		button = rngTable.GenerateButton("set last load -8 days", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnSetReturningUserButtonClicked;
		button = rngTable.GenerateButton("set early session", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnSetEarlySessionButtonClicked;
		button = rngTable.GenerateButton("set mini boosted spins", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnSetMiniBoostButtonClicked;
		button = rngTable.GenerateButton("add engagement day", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnAddEngagementDayButtonClicked;
		button = rngTable.GenerateButton("try next lucky day", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnTryNextLuckyDayButtonClicked;
		button = rngTable.GenerateButton("make lucky day", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnMakeLuckyDayButtonClicked;
		button = rngTable.GenerateButton("set new app version", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnSetNewAppVersionButtonClicked;
		button = rngTable.GenerateButton("long sess short timer", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnLongSessButtonClicked;
		button = rngTable.GenerateButton("toggle long sess enable", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnLongSessEnButtonClicked;




		//BYOC Tourneys 
		collapsible = this.GenerateCollapsibleSection(this.section_red, "BYOC Tourneys");
		button = collapsible.GenerateButton("speed up tourneys", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnSpeedUpTourneysButtonClicked;




		//Game Events
		collapsible = this.GenerateCollapsibleSection(this.section_red, "Game Events");
		button = collapsible.GenerateButton("Reset Game Events", button_lightYellow);
		UIEventListener.Get(button.gameObject).onClick += OnResetGameEvents;
		button = collapsible.GenerateButton("+10 Tickets", button_lightYellow);
		UIEventListener.Get(button.gameObject).onClick += OnAddGameEventTickets;
		button = collapsible.GenerateButton("-9 Tickets", button_lightYellow);
		UIEventListener.Get(button.gameObject).onClick += OnSubGameEventTickets;
		button = collapsible.GenerateButton("Set Almost Complete", button_lightYellow);
		UIEventListener.Get(button.gameObject).onClick += OnAlmostCompleteGameEvents;




		//Daily Goals
		collapsible = this.GenerateCollapsibleSection(this.section_lightGreen, "Daily Goals");
		ScriptedTable dailyGoalTable = collapsible.GenerateTable(1, UITable.Direction.Down, 10, 10, false, true, false);
		button = dailyGoalTable.GenerateButton("New Day", button_lightPurple);
		UIEventListener.Get(button.gameObject).onClick += this.OnDailyGoalNewDayButtonClicked;
		button = dailyGoalTable.GenerateButton("Next Goals", button_lightPurple);
		UIEventListener.Get(button.gameObject).onClick += this.OnDailyGoalNextButtonClicked;
		button = dailyGoalTable.GenerateButton("Next Goals w/Email", button_lightPurple);
		UIEventListener.Get(button.gameObject).onClick += this.OnDailyGoalNextWithEmailButtonClicked;
		button = dailyGoalTable.GenerateButton("Complete A Goal", button_lightPurple);
		UIEventListener.Get(button.gameObject).onClick += this.OnCompleteAGoalButtonClicked;
		button = dailyGoalTable.GenerateButton("Complete A Tier", button_lightPurple);
		UIEventListener.Get(button.gameObject).onClick += this.OnCompleteATierButtonClicked;
		button = dailyGoalTable.GenerateButton("Almost New Day", button_lightPurple);
		UIEventListener.Get(button.gameObject).onClick += this.OnDailyGoalAlmostNewDayButtonClicked;




		//Achievement-Based Level Up
		collapsible = this.GenerateCollapsibleSection(this.section_lightGreen, "Achievement Levels");
		button = collapsible.GenerateButton("RESET Achiev Levs", button_blue);
		UIEventListener.Get(button.gameObject).onClick += this.OnResetAchievementBasedLevel;
		button = collapsible.GenerateButton("Finish Achiev Lev", button_lightPurple);
		UIEventListener.Get(button.gameObject).onClick += this.OnFinishAchLevButtonClicked;
		collapsible.GenerateLabel("Login Streak", 275);
		ScriptedTable loginStreakTable = collapsible.GenerateTable(1, UITable.Direction.Down, 10, 10, false, true, false);
		button = loginStreakTable.GenerateButton("Advance Day", button_lightPurple);
		UIEventListener.Get(button.gameObject).onClick += OnLoginStreakAdvanceDayButtonClicked;
		button = loginStreakTable.GenerateButton("Do Login", button_lightPurple);
		UIEventListener.Get(button.gameObject).onClick += OnLoginStreakDoLoginButtonClicked;
		




		//Debug HUDs
		collapsible = this.GenerateCollapsibleSection(this.section_pink, "Debug HUDs");

		button = collapsible.GenerateButton("See Logs with Stack", Color.green);
		UIEventListener.Get(button.gameObject).onClick += this.ShowLogDebug;
		
		// Three-column grid: the log, warning and error checkboxes, then Copy and Clear for the
		// shared log buffer.
		ScriptedGrid myGrid = collapsible.GenerateGrid(UIGrid.Arrangement.Horizontal, UIGrid.Center.Middle, 3);
		// Each checkbox is created with its static flag and set from it again, so the grid shows
		// the flags' current values.
		ScriptedCheckbox logCB = myGrid.GenerateCheckbox(Hack_ShowLogs, true, false);
		logCB.Checkbox.isChecked = Hack_ShowLogs;
		logCB.Checkbox.onStateChange += OnCheckLog;
		logCB = myGrid.GenerateCheckbox(Hack_ShowWarns, true, false);
		logCB.Checkbox.isChecked = Hack_ShowWarns;
		logCB.Checkbox.onStateChange += OnCheckWarns;
		logCB = myGrid.GenerateCheckbox(Hack_ShowError, true, false);
		logCB.Checkbox.isChecked = Hack_ShowError;
		logCB.Checkbox.onStateChange += OnCheckError;

		
		button = myGrid.GenerateButton("Copy", Color.blue);
		UIEventListener.Get(button.gameObject).onClick += this.CopyDebugLog;

		button = myGrid.GenerateButton("Clear", Color.red);
		UIEventListener.Get(button.gameObject).onClick += this.ClearDebugLog;

		// Easy HUDs backed by simple text callbacks that UpdateEasyFloatingHUDs polls. The network
		// and credit trace HUDs use the wide layout.
		AddEasyFloatingHUD(collapsible, "Test Time", getTime, Color.green);
		AddEasyFloatingHUD(collapsible, "Test Network", getReachability, button_periwinkleblue, true);
		AddEasyFloatingHUD(collapsible, "Trace Added Credits", getAddedCreditsTraceString, Color.cyan, true);



		button = collapsible.GenerateButton("Vault Logic HUD", button_periwinkleblue);
		UIEventListener.Get(button.gameObject).onClick += this.ShowVaultLogicDebug;

		button = collapsible.GenerateButton("See Last Spin Breakdown", Color.cyan);
		UIEventListener.Get(button.gameObject).onClick += this.OnLastSpinHUDButtonClick;

		button = collapsible.GenerateButton("Secret Gift HUD", Color.green);
		UIEventListener.Get(button.gameObject).onClick += this.ShowSecretGiftLogicDebug;

		button = collapsible.GenerateButton("See Club Points Trace", Color.cyan);
		UIEventListener.Get(button.gameObject).onClick += this.ShowClubPointsDebug;

		button = collapsible.GenerateButton("Debug Info Panel", Color.grey);
		UIEventListener.Get(button.gameObject).onClick += this.OnClickDebugInfoPanel;
		
		button = collapsible.GenerateButton("Player Info HUD", Color.yellow);
		UIEventListener.Get(button.gameObject).onClick += this.OnClickRandomHud;
		
		button = collapsible.GenerateButton("Player All Data HUD", Color.magenta);
		UIEventListener.Get(button.gameObject).onClick += this.OnClickAllInfoHud;

		button = collapsible.GenerateButton("See Queued Windows", Color.grey);
		UIEventListener.Get(button.gameObject).onClick += this.OnClickDebugQueuedWindows;

		button = collapsible.GenerateButton("Camera Event Trace", this.button_periwinkleblue);
		UIEventListener.Get(button.gameObject).onClick += this.OnClickDebugCameraEvents;

		button = collapsible.GenerateButton("Rate Recommend Debug", this.button_periwinkleblue);
		UIEventListener.Get(button.gameObject).onClick += this.OnClickDebugRateRecommendPanel;

		button = collapsible.GenerateButton("VIP HUD", Color.green);
		UIEventListener.Get(button.gameObject).onClick += this.ShowVipDebug;

		button = collapsible.GenerateButton("Slots Engine", Color.grey);
		UIEventListener.Get(button.gameObject).onClick += this.OnClickDebugSlotsEngine;

		button = collapsible.GenerateButton("Last Hit Window", Color.grey);
		UIEventListener.Get(button.gameObject).onClick += this.OnClickDebugLastHit;

		button = collapsible.GenerateButton("Debug Backend", Color.grey);
		UIEventListener.Get(button.gameObject).onClick += this.DebugBackend;

		button = collapsible.GenerateButton("Debug events", Color.grey);
		UIEventListener.Get(button.gameObject).onClick += this.DebugEvents;

		button = collapsible.GenerateButton("See Queued Tutorials", Color.grey);
		UIEventListener.Get(button.gameObject).onClick += this.OnClickDebugTutorials;

		button = collapsible.GenerateButton("Reels Manager State: SHOW", Color.grey);
		UIEventListener.Get(button.gameObject).onClick += this.OnToggleReelsManager;

		button = collapsible.GenerateButton("Frame Rate: SHOW", Color.grey);
		UIEventListener.Get(button.gameObject).onClick += this.OnToggleFPS;

		button = collapsible.GenerateButton("Memory Use: SHOW", Color.grey);
		UIEventListener.Get(button.gameObject).onClick += this.OnToggleMemoryUse;

		//part of HUDs
		collapsible = this.GenerateCollapsibleSection(this.section_red, "Sampling");
		button = collapsible.GenerateButton("Clear Sample Data", Color.white);
		UIEventListener.Get(button.gameObject).onClick += this.OnResetSamplingClick;

		button = collapsible.GenerateButton("Sample 1k Plays", Color.red);
		UIEventListener.Get(button.gameObject).onClick += this.OnSamplerButtonClick;
		
		button = collapsible.GenerateButton("Sample 10k Plays", Color.red);
		UIEventListener.Get(button.gameObject).onClick += this.OnSamplerButtonClick;
		
		button = collapsible.GenerateButton("Sample 100k Plays", Color.red);
		UIEventListener.Get(button.gameObject).onClick += this.OnSamplerButtonClick;
		
		button = collapsible.GenerateButton("Sample 1M Plays", Color.red);
		UIEventListener.Get(button.gameObject).onClick += this.OnSamplerButtonClick;



		//Blazing Factory HUD
		if(MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.type == SlotMachine.MachineType.BlazingFactory) {
			// Blazing Factory tools: a PARS sheet calculation and the button that opens the
			// interactive Blazing HUD.
			collapsible = this.GenerateCollapsibleSection(this.section_green, "Blazing Factory");
			
			button = collapsible.GenerateButton("PARS sheet calc", Color.cyan);
			UIEventListener.Get(button.gameObject).onClick += this.OnPARSCalcButtonClick;
			
			button = collapsible.GenerateButton("Blazing HUD", Color.yellow);
			UIEventListener.Get(button.gameObject).onClick += this.OnBlazingHUDButtonClick;
		}




		//Store things
		collapsible = this.GenerateCollapsibleSection(this.section_white, "Store");

		// VIP level label above a -, RESET, + row. The label refreshes through the
		// UpdatePlayerStats notification those handlers post.
		ScriptedTable vipLevelTable = collapsible.GenerateTable(2, UITable.Direction.Down, 10, 10, false, true, false);
		vipLevelTable.GenerateLabel("Vip Level : ", 300);
		playerVipLevel = vipLevelTable.GenerateLabel("25", 300);
		
		ScriptedTable refreshVipPoints = collapsible.GenerateTable(3, UITable.Direction.Down, 10, 10, false, true, false);
		button = refreshVipPoints.GenerateButton(" - ", Color.red);
		UIEventListener.Get(button.gameObject).onClick += DeductVipLevel;

		button = refreshVipPoints.GenerateButton("RESET", Color.red);
		UIEventListener.Get(button.gameObject).onClick += this.OnResetVipLevelButtonClicked;

		button = refreshVipPoints.GenerateButton(" + ", Color.red);
		UIEventListener.Get(button.gameObject).onClick += AddVipLevel;

		button = collapsible.GenerateButton("Refresh Complimentary VIP Perks", button_lightYellow);
		UIEventListener.Get(button.gameObject).onClick += RefreshVipPerk;
		
		button = collapsible.GenerateButton("Reset LT Perks", Color.red);
		UIEventListener.Get(button.gameObject).onClick += ResetLTPerks;

		button = collapsible.GenerateButton("Reset VIP LT Perks", Color.red);
		UIEventListener.Get(button.gameObject).onClick += ResetVIPLTPerks;

		button = collapsible.GenerateButton("Reset Normal LT Perks", Color.red);
		UIEventListener.Get(button.gameObject).onClick += ResetNORMALLTPerks;
		
		button = collapsible.GenerateButton("1-Minute Sale: SHOW NEXT!", Color.red);
		UIEventListener.Get(button.gameObject).onClick += ThreeMinutesSales;
		
		button = collapsible.GenerateButton("Sales: SHOW NEXT!", Color.red);
		UIEventListener.Get(button.gameObject).onClick += this.ProgressSale;
		
		button = collapsible.GenerateButton("Reset Seasonal Sale", Color.red);
		UIEventListener.Get(button.gameObject).onClick += this.ResetSeasonalSale;

		button = collapsible.GenerateButton("Max out Vault!", Color.red); 
		UIEventListener.Get(button.gameObject).onClick += this.OnMaxOutVault;
		
		collapsible.GenerateLabel("Direct LTO Activation", 300);

		// Each direct LTO button exists only when SalesHandler allows that sale type in this game,
		// and its handler grants the same SaleType through TimedSalesHandler.
		if (SalesHandler.GameAllowsSale(SaleType.TimedSale1_Jackpot)) {
			button = collapsible.GenerateButton("5x Jackpot", Color.yellow);
			UIEventListener.Get(button.gameObject).onClick += this.Give5xJackpotLTO;
		}

		if (SalesHandler.GameAllowsSale(SaleType.TimedSale2_Tournament)) {
			button = collapsible.GenerateButton("50% off Tourney", Color.yellow);
			UIEventListener.Get(button.gameObject).onClick += this.GiveHalfOffTourneyLTO;
		}

		if (SalesHandler.GameAllowsSale(SaleType.TimedSale3_DoubleUp)) {
			button = collapsible.GenerateButton("2nd Chance DubUp", Color.yellow);
			UIEventListener.Get(button.gameObject).onClick += this.Give2ndChanceDubUpLTO;
		}

		if (SalesHandler.GameAllowsSale(SaleType.TimedSale4_Respin)) {
			button = collapsible.GenerateButton("Respin Free Spins", Color.yellow);
			UIEventListener.Get(button.gameObject).onClick += this.GiveRespinFreeSpinsLTO;
		}

		if (SalesHandler.GameAllowsSale(SaleType.TimedSale5_UnlockMachines)) {
			button = collapsible.GenerateButton("Unlock Machines", Color.yellow);
			UIEventListener.Get(button.gameObject).onClick += this.GiveUnlockMachinesLTO;
		}

		if (SalesHandler.GameAllowsSale(SaleType.TimedSale6_VipFastTrack)) {
			button = collapsible.GenerateButton("2x VIP Points", Color.yellow);
			UIEventListener.Get(button.gameObject).onClick += this.Give2xVIPPointsLTO;
		}

		if (SalesHandler.GameAllowsSale(SaleType.TimedSale7_2xChanceToWinJackpot)) {
			button = collapsible.GenerateButton("2x Jackpot Ch", Color.yellow);
			UIEventListener.Get(button.gameObject).onClick += this.Give2xJackpotChanceLTO;
		}

		if (SalesHandler.GameAllowsSale(SaleType.TimedSale8_2xXP)) {
			button = collapsible.GenerateButton("2x XP", Color.yellow);
			UIEventListener.Get(button.gameObject).onClick += this.Give2xXPLTO;
		}

		if (SalesHandler.GameAllowsSale(SaleType.TimedSale9_2xQueensFavorWinning)) {
			button = collapsible.GenerateButton("2x House Prize", Color.yellow);
			UIEventListener.Get(button.gameObject).onClick += this.Give2xHousePrizeLTO;
		}

		if (SalesHandler.GameAllowsSale(SaleType.TimedSale10_2xTournamentWinning)) {
			button = collapsible.GenerateButton("2x Tourney Prize", Color.yellow);
			UIEventListener.Get(button.gameObject).onClick += this.Give2xTourneyPrizeLTO;
		}

		if (SalesHandler.GameAllowsSale(SaleType.TimedSale11_2xClubChallengeContributions)) {
			button = collapsible.GenerateButton("2x Club Challenge", Color.yellow);
			UIEventListener.Get(button.gameObject).onClick += this.Give2xClubChallengeLTO;
		}

		if (SalesHandler.GameAllowsSale(SaleType.TimedSale12_2xClubPoints)) {
			button = collapsible.GenerateButton("2x Club Points", Color.yellow);
			UIEventListener.Get(button.gameObject).onClick += this.Give2xClubPointsLTO;
		}

		ScriptedTable scratchCardTable = collapsible.GenerateTable(2, UITable.Direction.Down, 10, 10, false, true, false);
		scratchCardTable.GenerateLabel("Scratcher Iteration Cheat: ", 300);
		// Its state changes write straight into ScratchCardHandler.toggleIter.
		ScriptedCheckbox scratchCardIterationCheatButton = scratchCardTable.GenerateCheckbox(false, true, false);
		scratchCardIterationCheatButton.Checkbox.onStateChange += ToggleScratcherIteration;
		
		button = collapsible.GenerateButton("Remove Ads: PURCHASE!", Color.red);
		UIEventListener.Get(button.gameObject).onClick += PurchaseNoAds;
		
		button = collapsible.GenerateButton("2nd Jackpot: PURCHASE!", Color.red);
		UIEventListener.Get(button.gameObject).onClick += PurchaseSecondJackpotWedge;
		
		button = collapsible.GenerateButton("Subscriptions: COLLECT NOW!", Color.red);
		UIEventListener.Get(button.gameObject).onClick += CollectSubscription;





		//Date & Time things
		collapsible = this.GenerateCollapsibleSection(this.section_blue, "Date & Time");	
		// The date controls share AddDays and AddSeconds. Each handler identifies the clicked
		// button by comparing the sender with the stored fields.
		ScriptedTable dateTable = collapsible.GenerateTable(2, UITable.Direction.Down, 10, 10, false, true, false);
		dateTable.GenerateLabel("Simulated Date:", 300);
		currentDate = dateTable.GenerateLabel(DateTimeCheat.GetSimulatedDate(), 300);
		ScriptedTable dateTable3 = collapsible.GenerateTable(3, UITable.Direction.Down, 10, 10, false,true,false);
		// Rows of three cells: minus, a spacer or RESET, then plus, so each row reads as a
		// symmetric pair.
		minus21days = dateTable3.GenerateButton("-21", Color.blue, 0f, 80f);
		UIEventListener.Get(minus21days.gameObject).onClick += this.AddDays;
		dateTable3.GenerateSpace(50, 50);
		plus21days = dateTable3.GenerateButton("+21", Color.blue, 0f, 80f);
		UIEventListener.Get(plus21days.gameObject).onClick += this.AddDays;
		
		minus14days = dateTable3.GenerateButton("-14", Color.blue, 0f, 80f);
		UIEventListener.Get(minus14days.gameObject).onClick += this.AddDays;
		dateTable3.GenerateSpace(50, 50);
		plus14days = dateTable3.GenerateButton("+14", Color.blue, 0f, 80f);
		UIEventListener.Get(plus14days.gameObject).onClick += this.AddDays;
		
		minus1days = dateTable3.GenerateButton("-1", Color.blue, 0f, 80f);
		UIEventListener.Get(minus1days.gameObject).onClick += this.AddDays;
		
		button = dateTable3.GenerateButton("RESET", Color.red);
		UIEventListener.Get(button.gameObject).onClick += this.OnResetDays;
		
		plus1days = dateTable3.GenerateButton("+1", Color.blue, 0f, 80f);
		UIEventListener.Get(plus1days.gameObject).onClick += this.AddDays;
		
		
		MinusHours1 = dateTable3.GenerateButton("-1hr", button_periwinkleblue, 0f, 80f);
		UIEventListener.Get(MinusHours1.gameObject).onClick += this.AddSeconds;
		dateTable3.GenerateSpace(50, 50);
		AddHours1 = dateTable3.GenerateButton("+1hr", button_periwinkleblue, 0f, 80f);
		UIEventListener.Get(AddHours1.gameObject).onClick += this.AddSeconds;
		
		
		MinusMinutes10 = dateTable3.GenerateButton("-10min", button_periwinkleblue, 0f, 80f);
		UIEventListener.Get(MinusMinutes10.gameObject).onClick += this.AddSeconds;
		dateTable3.GenerateSpace(50, 50);
		AddMinutes10 = dateTable3.GenerateButton("+10min", button_periwinkleblue, 0f, 80f);
		UIEventListener.Get(AddMinutes10.gameObject).onClick += this.AddSeconds;
		
		
		MinusSeconds15 = dateTable3.GenerateButton("-15s", button_periwinkleblue, 0f, 80f);
		UIEventListener.Get(MinusSeconds15.gameObject).onClick += this.AddSeconds;
		dateTable3.GenerateSpace(50, 50);
		AddSeconds15 = dateTable3.GenerateButton("+15s", button_periwinkleblue, 0f, 80f);
		UIEventListener.Get(AddSeconds15.gameObject).onClick += this.AddSeconds;
		
			
		// A spacer, the (Minimize) caption and another spacer form one row above the quiet ±1
		// buttons.
		dateTable3.GenerateSpace(10, 10);
		dateTable3.GenerateLabel("(Minimize)", 0, 0);
		dateTable3.GenerateSpace(10, 10);
		
		minus1daysQuiet = dateTable3.GenerateButton("-1", Color.blue, 0f, 80f);
		UIEventListener.Get(minus1daysQuiet.gameObject).onClick += this.AddDays;
		
		button = dateTable3.GenerateButton("RESET", Color.red);
		UIEventListener.Get(button.gameObject).onClick += this.OnResetDays;
			
		plus1daysQuiet = dateTable3.GenerateButton("+1", Color.blue, 0f, 80f);
		UIEventListener.Get(plus1daysQuiet.gameObject).onClick += this.AddDays;

		// Quits the app after ExitApp's three-second countdown.
		button = collapsible.GenerateButton("RESTART GAME", Color.red);
		UIEventListener.Get(button.gameObject).onClick += this.doExitApp;

		ScriptedTable timeScaleTable = collapsible.GenerateTable(2, UITable.Direction.Down, 10, 10, false,true,false);
		timeScaleTable.GenerateLabel("TimeScale ",300);
		timeScaleValue = timeScaleTable.GenerateLabel("1.00 ",200);
		// Six columns, one per speed. All six buttons share TimeScaleSliderChange.
		ScriptedTable timeScaleTable2 = collapsible.GenerateTable(6, UITable.Direction.Down, 10, 10, false,true,false);
		timePlusQuarter = timeScaleTable2.GenerateButton(".25" ,new Color(.25f, .25f ,1),80,80);
		timePlusHalf = timeScaleTable2.GenerateButton(".5",new Color(.5f, .5f , .9f) ,80,80);
		timePluseThreeQuarter = timeScaleTable2.GenerateButton(".75",new Color(.75f, .75f, .85f) ,80,80);
		timeOne = timeScaleTable2.GenerateButton("1",new Color(.8f, .8f, .8f ) ,80,80);
		timePlusOneAndHalf = timeScaleTable2.GenerateButton("1.5",new Color(1, 0, 0) ,80,80);
		timePlusTwo = timeScaleTable2.GenerateButton("2",new Color(1, .35f, 0) ,80,80);

		UIEventListener.Get(timePlusQuarter.gameObject).onClick += this.TimeScaleSliderChange;
		UIEventListener.Get(timePlusHalf.gameObject).onClick += this.TimeScaleSliderChange;
		UIEventListener.Get(timePluseThreeQuarter.gameObject).onClick += this.TimeScaleSliderChange;
		UIEventListener.Get(timeOne.gameObject).onClick += this.TimeScaleSliderChange;
		UIEventListener.Get(timePlusOneAndHalf.gameObject).onClick += this.TimeScaleSliderChange;
		UIEventListener.Get(timePlusTwo.gameObject).onClick += this.TimeScaleSliderChange;
		




		//Ad things
		collapsible = this.GenerateCollapsibleSection(this.section_green, "Ads");
		// Ad hack toggles. Every label starts at OFF, and the handlers flip its text and color.
		ScriptedTable forceAdsTable = collapsible.GenerateTable(2, UITable.Direction.Down, 20, 20, false, true, false);
		
		videoAdsHack = forceAdsTable.GenerateButton("Video Ads\nHack: OFF", button_lightYellow);
		NiceButton forceAdsHack = forceAdsTable.GenerateButton("Force Ads\nHack: OFF", button_lightYellow);

		UIEventListener.Get(forceAdsHack.gameObject).onClick += this.ForceAdsToShow;
		UIEventListener.Get(videoAdsHack.gameObject).onClick += this.ForceVideoAdsToShow;
		
		ScriptedTable forceAdsTable2 = collapsible.GenerateTable(2, UITable.Direction.Down, 20, 20, false, true, false);
		
		chartBoostHack = forceAdsTable2.GenerateButton("Chartboost\nOnly: OFF", button_lightYellow);
		appLovinHack = forceAdsTable2.GenerateButton("Applovin\nOnly: OFF", button_lightYellow);
		
		UIEventListener.Get(this.chartBoostHack.gameObject).onClick += this.ForceChartboostAdsToShow;
		UIEventListener.Get(this.appLovinHack.gameObject).onClick += this.ForceApplovinAdsToShow;

		NiceButton noAdsPopupBtn = collapsible.GenerateButton("Show No Ads Popup", button_orange);
		UIEventListener.Get(noAdsPopupBtn.gameObject).onClick += this.showNoAdsPopup;






		//Privacy Changes
		dLogSection = this.GenerateCollapsibleSection(this.section_pink, "D.Log");

		// doControlsForDLogSection fills the section's contents. updateSection calls it again to
		// rebuild them after each filter change.
		doControlsForDLogSection();

		// Ambassador tools: the member id display, code entry with send and collect, and a -,
		// RESET, + level row.
		ScriptedCollapsibleSection ambSection = GenerateCollapsibleSection(this.section_lightYellow, "Ambassador");
		ScriptedTable memberIdTable = ambSection.GenerateTable(2, UITable.Direction.Down, 10, 10, false, true, false);
		memberIdTable.GenerateLabel("My memberId:", 275);
		memberIdLabel = memberIdTable.GenerateLabel("-", 275);
		ScriptedTable ambTable = ambSection.GenerateTable(1, UITable.Direction.Down, 20, 20, false, true, false);
		ambTextField = ambTable.GenerateTextField("Ambassador Code");
		button = ambTable.GenerateButton("Send Code", Color.red);
		UIEventListener.Get(button.gameObject).onClick += this.SendAmbassadorCode;
		button = ambTable.GenerateButton("Collect Ambassador Rwrd", Color.red);
		UIEventListener.Get(button.gameObject).onClick += this.CollectAmbassadorCode;
		
		ScriptedTable refreshAmbLevel = ambSection.GenerateTable(3, UITable.Direction.Down, 10, 10, false, true, false);
		button = refreshAmbLevel.GenerateButton(" - ", Color.red);
		UIEventListener.Get(button.gameObject).onClick += this.DeductAmbassador;

		button = refreshAmbLevel.GenerateButton("RESET", Color.red);
		UIEventListener.Get(button.gameObject).onClick += this.OnResetAmbassador;

		button = refreshAmbLevel.GenerateButton(" + ", Color.red);
		UIEventListener.Get(button.gameObject).onClick += this.AddAmbassdor;
	}

	//AltCheats
	public void showNoAdsPopup(GameObject sender) {
		// Opens NoAdsPopup through ConnectionlessPopupManager.
		ConnectionlessPopupManager.EnableWindow<NoAdsPopup>(2,true);
	}

	//Privacy Changes
	public void AddDLogFilter(GameObject sender) {
		// D.typeList is an array, so the filter is appended by copying into a list and writing
		// back. Whatever the field shows is added, including its prompt text, and repeats are
		// kept. The section is then rebuilt so its listed filters match.
		List<string> types = new List<string>(D.typeList);
		types.Add(dLogTextField.Label.text);
		D.typeList = types.ToArray();
		this.updateSection(dLogSection);
	}
	
	public void RemoveDLogFilter(GameObject sender) {
		// Removes only the first matching entry. Text not in the list leaves it unchanged, but the
		// section is still rebuilt.
		List<string> types = new List<string>(D.typeList);
		types.Remove(dLogTextField.Label.text);
		D.typeList = types.ToArray();
		this.updateSection(dLogSection);
	}
	
	/// <summary>
	/// Rebuilds a section in place. It saves the first content child's local position, clears the
	/// contents, and regenerates the D.Log controls if this is that section. It then gives the
	/// saved position to the first child and asks the table to reposition. GetChild(0) requires at
	/// least one child both times.
	/// </summary>
	public void updateSection(ScriptedCollapsibleSection section) {
		Vector3 firstChildLocalPosition = section.CollapsableSection.contentsTable.transform.GetChild(0).localPosition;
		
		section.CollapsableSection.ClearContent();
		
		if (section == dLogSection) {
			doControlsForDLogSection();
		}
		
		section.CollapsableSection.contentsTable.transform.GetChild(0).localPosition = firstChildLocalPosition;
		section.CollapsableSection.contentsTable.repositionNow = true;
	}
	
	/// <summary>
	/// Lays out the filter field, Add and Remove buttons, and one label per current D.typeList
	/// entry. The field starts from dLogTextFieldValue, or from a prompt when that is empty.
	/// </summary>
	private void doControlsForDLogSection() {
		ScriptedTable dLogTable = dLogSection.GenerateTable(1, UITable.Direction.Down, 20, 20, false, true, false);
		
		dLogTextFieldValue = dLogTextFieldValue == string.Empty ? "Write your filter here" : dLogTextFieldValue;
		
		dLogTextField = dLogTable.GenerateTextField(dLogTextFieldValue);
		
		NiceButton button = dLogTable.GenerateButton("Add Filter", button_lightYellow);
		UIEventListener.Get(button.gameObject).onClick += this.AddDLogFilter;

		button = dLogTable.GenerateButton("Remove Filter", button_lightYellow);
		UIEventListener.Get(button.gameObject).onClick += this.RemoveDLogFilter;

		dLogTable.GenerateSpace(10, 10);

		dLogTable.GenerateLabel("D.Log Existing Filters:", 275);
		for (int i = 0, iMAX = D.typeList.Length; i < iMAX; i++) {
			dLogTable.GenerateLabel(D.typeList[i], 275);
		}
	}

	//Other DEBUGS
	public void ShowLevelSelector(GameObject sender) {
		// Both lines read the selector's state before it changes, so the camera and selector
		// always end up in the same state. The tweak panel is then closed.
		NGUITools.SetActive(this.levelCamera.gameObject, !this.levelSelector.gameObject.activeInHierarchy);
		NGUITools.SetActive(this.levelSelector.gameObject, !this.levelSelector.gameObject.activeInHierarchy);
		ScriptedDebugPanel.Instance.ShowDebugTweakPanel(false);
	}
	
	private void ShowLanguageSelector(GameObject sender) {
		NGUITools.SetActive(this.languageSelector.gameObject, !this.languageSelector.gameObject.activeInHierarchy);
		ScriptedDebugPanel.Instance.ShowDebugTweakPanel(false);
	}

	private void onDestroyThisPanel(GameObject sender) {
		// Destroys only the panel object and leaves ScriptedDebugPanelInstantiator in place.
		Destroy(ScriptedDebugPanel.Instance.gameObject);
	}
	private void onDestroyThisPanelForever(GameObject sender) {
		// Sets the instantiator's don't-show flag first, then destroys both the instantiator and
		// the panel.
		ScriptedDebugPanelInstantiator.SetDontShow(true);
		GameObject instantiator = FindObjectOfType<ScriptedDebugPanelInstantiator>().gameObject;
		Destroy(instantiator);
		Destroy(ScriptedDebugPanel.Instance.gameObject);
	}
	private void onShowPauseButton(GameObject sender) {
		// Flips the pause button and stores its new state where GetRememberedSettings reads it.
		NGUITools.SetActive(this.pauseButton, !this.pauseButton.activeSelf);
		ScriptedDebugPanel.showPauseButton = this.pauseButton.activeSelf;
	}

	private void BloatMemory(GameObject sender) {
		// Starts the allocation loop and toggles the memory panel so usage can be watched.
		StartCoroutine(BloatTheMemory());
		OnToggleMemoryUse(null); //make it show
	}
	/// <summary>
	/// Adds a 512 by 512 ARGB32 texture every half second with no exit. Each texture is about 1 MiB
	/// (512 × 512 × 4 bytes), so roughly 2 MiB a second, or 120 MiB per minute, of scaled time. The
	/// loop stops only when the coroutine dies with this component.
	/// </summary>
	private IEnumerator BloatTheMemory() {
		while (true) {
			wastedMemory.Add(new Texture2D(512, 512, TextureFormat.ARGB32, false));
			yield return new WaitForSeconds(.5f);
		}
	}
	
	/// <summary>
	/// Resets player data, then SocialManager data when that feature exists. It then sends
	/// ResetWindowPosition to this object's components and quits after a 3-second countdown.
	/// </summary>
	private void OnResetPlayerButtonClicked(GameObject sender) {
		DebugGame.ResetPlayer();
		if (FD.IsAvailable<SocialManager>()) {
			SocialManager.Instance.ResetPlayer();
		}
		SendMessage("ResetWindowPosition");
		StartCoroutine(ExitApp(3));
	}

	private void doExitApp(GameObject sender) {
		StartCoroutine(ExitApp(3));
	}
	/// <summary>
	/// Shows the overlay and counts from waitSeconds down to 0 inclusive, one scaled second per
	/// step, then calls Application.Quit. Example: 3 shows 3, 2, 1, 0 and waits four seconds, or
	/// sixteen real seconds at time scale 0.25. Application.Quit does nothing inside the Unity
	/// editor.
	/// </summary>
	private IEnumerator ExitApp(int waitSeconds = 3) {
		NGUITools.SetActive(this.exitingAppWindow, true);
		int i = waitSeconds;
		
		while (i >= 0) {
			this.exitingAppLabel.text = string.Format("Exiting App in {0}",i);
			yield return new WaitForSeconds(1);
			i--;
		}

		Application.Quit();
	}
	
	private void OnResetVipLevelButtonClicked(GameObject sender) {
		// Zeroes VIP points and saves. It then redraws the store tabs and labels and refreshes the
		// machine buttons when that manager exists.
		App.Player.VipPonts = 0;
		App.Player.SaveState();
		StoreViewUI.GetInstance().RefreshTabs();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
		if (MachineStateManager_03.Instance != null) {
			MachineStateManager_03.Instance.OnCheckMachineButtonStates();
		}
	}
	
	private void OnLevelDownPercentButtonClicked(GameObject sender) {
		// Cuts the level by a quarter with integer division: 54 × 3 / 4 = 40, and 2 becomes 1.
		// Level 1 is left alone.
		if (App.Player.level > 1) {
			this.SetPlayerLevel(App.Player.level * 3 / 4);
		}
	}
	
	private void OnLevelDownButtonClicked(GameObject sender) {
		// The level never goes below 1. The machine buttons are refreshed either way.
		if (App.Player.level > 1) {
			this.SetPlayerLevel(App.Player.level-1);
		}
		if (MachineStateManager_03.Instance != null) {
			MachineStateManager_03.Instance.OnCheckMachineButtonStates();
		}
	}

	private void OnLevelUpButtonClicked(GameObject sender) {
		// Raises the level, lets MapHandler handle the skipped level-up, then refreshes the
		// machine buttons.
		this.SetPlayerLevel(App.Player.level+1);
		if (null != MapHandler.Instance) {
			MapHandler.Instance.HandleHackedLevelUp();
		}
		if (MachineStateManager_03.Instance != null) {
			MachineStateManager_03.Instance.OnCheckMachineButtonStates();
		}
	}

	private void OnLevelUpBigButtonClicked(GameObject sender) {
		// The +25 and +100 jumps notify MapHandler but do not refresh the machine buttons.
		this.SetPlayerLevel(App.Player.level+25);
		if (null != MapHandler.Instance) {
			MapHandler.Instance.HandleHackedLevelUp();
		}
	}

	private void OnLevelUpHugeButtonClicked(GameObject sender) {
		this.SetPlayerLevel(App.Player.level+100);
		if (null != MapHandler.Instance) {
			MapHandler.Instance.HandleHackedLevelUp();
		}
	}

	/// <summary>
	/// Central level setter. It saves, syncs Economy, redraws the labels and level text, refreshes
	/// bonus perks and posts OnLevelUp, even when the level went down.
	/// </summary>
	private void SetPlayerLevel(int level) {
		App.Player.level = level;
		App.Player.SaveState();
		Economy.setLevel(App.Player.level);
		this.UpdatePlayerStats();
		//Side effects from leveling up
		PlayerScore.Instance.UpdatePlayerLevelText();
		BonusPerk.Refresh();
		NotificationCenter.DefaultCenter.PostNotification(this, "OnLevelUp");
	}
	
	private void OnMinus50PercentButtonClicked(GameObject sender) {
		// Halves the credits and truncates to a multiple of betBaseMult. Example: 1,005 credits
		// with a multiplier of 10 gives 1,005 / 2 / 10 = 50.25, truncated to 50, times 10 = 500.
		decimal credits = System.Math.Truncate(App.Player.credits/2/MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.betBaseMult)*MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.betBaseMult;
		PlayerScore.Instance.SetCredits(credits);
		App.Player.SaveState();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}
	
	private void OnPlus50PercentButtonClicked(GameObject sender) {
		// Same rounding after multiplying by 1.5: 1,005 × 1.5 / 10 = 150.75, so the result is
		// 1,500.
		decimal credits = System.Math.Truncate(App.Player.credits*1.5m/MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.betBaseMult)*MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.betBaseMult;
		PlayerScore.Instance.SetCredits(credits);
		App.Player.SaveState();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}
	
	private void OnSetInitCreditsButtonClicked(GameObject sender) {
		PlayerScore.Instance.SetCredits(Economy.initialCredits);
		App.Player.SaveState();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}

	private void OnIncCurrentBetCreditsButtonClicked(GameObject sender) {
		// Adds exactly one spin's worth at the machine's current play price.
		PlayerScore.Instance.SetCredits(App.Player.credits + MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.currentPlayPrice);
		App.Player.SaveState();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}
	
	private void OnIncCurrentBetX10CreditsButtonClicked(GameObject sender) {
		PlayerScore.Instance.SetCredits(App.Player.credits + (MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.currentPlayPrice * 10));
		App.Player.SaveState();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}

	private void OnDecCurrentBetCreditsButtonClicked(GameObject sender) {
		// Subtracts one spin's price, but the credits never drop below zero.
		PlayerScore.Instance.SetCredits(Math.Max(App.Player.credits - MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.currentPlayPrice, 0));
		App.Player.SaveState();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}
	
	private void OnSetReturningUserButtonClicked(GameObject sender) {
		// Moves the last load eight days back on the real clock and stores it as text under
		// player_last_login. The gap, just over eight days, goes to SlotsRNGGod.
		System.DateTime returning = System.DateTime.UtcNow.AddDays(-8);
		App.Player.lastLoad = returning;
		PlayerPrefs.SetString("player_last_login", returning.ToString());
		SlotsRNGGod.setReturningUser(DateTime.UtcNow - returning);
	}

	private void OnSetEarlySessionButtonClicked(GameObject sender) {
		// Stores a last session five hours ago under player_last_session, then has SlotsRNGGod
		// re-evaluate the session.
		System.DateTime returning = System.DateTime.UtcNow.AddHours(-5);
		PlayerPrefs.SetString("player_last_session", returning.ToString());
		SlotsRNGGod.setPlayerSession();
	}
	
	private void OnSetMiniBoostButtonClicked(GameObject sender) {
		SlotsRNGGod.fifthBoostedSpins = 50;
	}
	
	private void OnBonusWheelJackpotClicked(GameObject sender) {
		// Flags the next bonus wheel spin as a jackpot, then closes the tweak panel so the wheel
		// can be reached.
		SlotsRNGGod.engagementWheelJackpot = true;
		ScriptedDebugPanel.Instance.ShowDebugTweakPanel(false);
	}
	
	private void OnEnableScreenshooter(GameObject sender) {
		// Flips the screenshooter flag, relabels the sender and tells the bot that machines were
		// repositioned.
		AutoPilotBot.enableScreenshooter = !AutoPilotBot.enableScreenshooter;
		sender.GetComponent<NiceButton>().label.text = AutoPilotBot.enableScreenshooter ? "Enable Screenshooter" : "Disable Screenshooter";
		AutoPilotBot.OnMachinesRepositioned();
	}
	
	private void OnDownloadAllClicked(GameObject sender) {
		if (MachineStateManager_03.Instance !=null) {
			MachineStateManager_03.Instance.QACK_DownloadMachines();
		}
	}
	
	private void ResetQueensFavor(GameObject sender) {
		QueensFavorManager.Instance.ResetFavor();
		Debug.Log("Reseting queen's Favor");
	}
	
	private void QueensAddWin(GameObject sender) {
		QueensFavorManager.Instance.Gain50PercentProgress();
	}

	private void QueensAddWin10(GameObject sender) {
		QueensFavorManager.Instance.GainMultiProgress(10);
	}

	private void QueensAddWin100(GameObject sender) {
		QueensFavorManager.Instance.GainMultiProgress(100);
	}

	private void QueensAddWin1000(GameObject sender) {
		QueensFavorManager.Instance.GainMultiProgress(1000);
	}

	private void QueensSubtractSpin(GameObject sender) {
		QueensFavorManager.Instance.Charge75PercentSpins();
	}

	private void LogAmplitudeEvents(GameObject sender) {
		Debug.Log("AMPLITUDE KNOBS: " + PlayerPrefs.GetString("amplitude","none exist"));
	}

	private void ForceAllPushNotifs(GameObject sender) {
		// Posts two local notifications directly: bonus credits due in one second, and a localized
		// VIP Friday message due in two. Each carries a notification_type entry in its data map.
		// It then schedules the hacked general and machine notifications.
		Dictionary<string,object> vipMap = new Dictionary<string,object>();
		vipMap.Add("notification_type", "1");
		pririto.plugins.LocalNotificationsPlugin.PostNotification(pririto.plugins.NotificationType.BONUS_CREDITS, DateTime.UtcNow.AddSeconds(1), null, vipMap);
		Dictionary<string,object> vipMap2 = new Dictionary<string,object>();
		vipMap2.Add("notification_type", "4");
		pririto.plugins.LocalNotificationsPlugin.PostNotification(pririto.plugins.NotificationType.VIP_FRIDAY, DateTime.UtcNow.AddSeconds(2), null, Localization.Localize("NM2_DAILY_4"), vipMap2);
		ScheduleNotificationManager.ScheduleHackedNotifications();
		ScheduleNotificationManager.ScheduleHackedMachinNotifications();
	}


	private void OnAddEngagementDayButtonClicked(GameObject sender) {
		SlotsRNGGod.debugAddDayForEngagement();
	}
	
	private void OnSpeedUpTourneysButtonClicked(GameObject sender) {
		// Does nothing when no tournament manager exists in the scene.
		if (BYOCTournamentManager.Instance == null) {
			return;
		}
		BYOCTournamentManager.Instance.debugSpeedUpTourneys();
	}
	
	private void OnTryNextLuckyDayButtonClicked(GameObject sender) {
		SlotsRNGGod.debugTryNextLuckyDay();
	}

	private void OnMakeLuckyDayButtonClicked(GameObject sender) {
		SlotsRNGGod.debugMakeLuckyDay();
	}

	private void OnSetNewAppVersionButtonClicked(GameObject sender) {
		SlotsRNGGod.debugSetNewAppVersion();
	}

	private void OnLongSessButtonClicked(GameObject sender) {
		SlotsRNGGod.debugLongSessShortTimer();
	}

	private void OnLongSessEnButtonClicked(GameObject sender) {
		SlotsRNGGod.debugLongSessEnable();
	}
	
	private void OnDailyGoalNewDayButtonClicked(GameObject sender) {
		// These daily-goal actions clear the window queue and the current window before changing
		// goals, then reopen DailyGoalsPopup.
		OtherWindowsManager.Instance.ClearQueueAndDisableCurrentWindow();
		DailyGoalsManager.Instance.QAHACKNewDay();
		ConnectionlessPopupManager.EnableWindow<DailyGoalsPopup>(119, true);
	}

	private void OnDailyGoalNextButtonClicked(GameObject sender) {
		OtherWindowsManager.Instance.ClearQueueAndDisableCurrentWindow();
		DailyGoalsManager.Instance.QAHACKNextGoals(false);
		ConnectionlessPopupManager.EnableWindow<DailyGoalsPopup>(119, true);
	}

	private void OnDailyGoalNextWithEmailButtonClicked(GameObject sender) {
		OtherWindowsManager.Instance.ClearQueueAndDisableCurrentWindow();
		DailyGoalsManager.Instance.QAHACKNextGoals(true);
		ConnectionlessPopupManager.EnableWindow<DailyGoalsPopup>(119, true);
	}

	private void OnCompleteATierButtonClicked(GameObject sender) {
		// Tier and goal completion clear the windows but do not reopen the popup.
		OtherWindowsManager.Instance.ClearQueueAndDisableCurrentWindow();
		DailyGoalsManager.Instance.QAHACKCompleteATier();
	}

	private void OnCompleteAGoalButtonClicked(GameObject sender) {
		OtherWindowsManager.Instance.ClearQueueAndDisableCurrentWindow();
		DailyGoalsManager.Instance.QAHACKCompleteARandomGoal();
	}

	private void OnDailyGoalAlmostNewDayButtonClicked(GameObject sender) {
		// Calls the almost-new-day hack without touching the window queue.
		DailyGoalsManager.Instance.QAHACKAlmostNewDay();
	}

	private void OnLoginStreakAdvanceDayButtonClicked(GameObject sender) {
		ChallengeTracker.Instance.debugLoginDayAdvance();
	}

	private void OnLoginStreakDoLoginButtonClicked(GameObject sender) {
		ChallengeTracker.Instance.PlayerReturned();
	}

	private void OnFinishAchLevButtonClicked(GameObject sender) {
		AchievementLevelingManager.CompleteLevel();
	}

	public void SimulateStartupPopups(GameObject sender) {
		// Replays the startup flow of the login, deeplink, sale and event controllers, passing
		// true to each.
		LoginManager.SimulateStart(true);
		DeeplinkDelegate.SimulateStart(true);
		SaleWindowManager.SimulateStart(true);
		EventsController.SimulateStart(true);
	}	
	public void ShowButtonLevelLoaderDebuggers(GameObject sender) {
		Debug.Log("Button Level Loaders no longer exist!");
	}
	
	public void ResetMachineLevels(GameObject sender) {
		// Looks up the MachineLeveling instance by its type name. When none is returned, nothing
		// is reset.
		MachineLeveling machineLeveling = InstantiatorManager.GetInstanceOfType("MachineLeveling", false, null) as MachineLeveling;
		if(machineLeveling != null) {
			machineLeveling.resetAllMachines();
		}
	}
	
	public void DebugBackend(GameObject sender) {
		Debug.Log("Debug Backend (SlotsApp)");
		// Uses a DebugBackend found anywhere in the scene, or adds one to this object, then sets
		// activate.
		DebugBackend self = FindObjectOfType(typeof(DebugBackend)) as DebugBackend;
		if(self == null) {
			self = this.gameObject.AddComponent(typeof(DebugBackend)) as DebugBackend;
		}
		if(self != null) {
			self.activate = true;
		}
	}
	
	private void DebugEvents(GameObject sender) {
		Debug.Log("Debug Events");
		// Same find-or-create pattern for AuditTracker, except a missing one goes on a new empty
		// GameObject.
		AuditTracker self = FindObjectOfType(typeof(AuditTracker)) as AuditTracker;
		if(self == null) {
			GameObject go = new GameObject();
			go.AddComponent(typeof(AuditTracker));
			self = go.GetComponent<AuditTracker>();
		}
		if(self != null) {
			self.activate = true;
		}
	}
	
	public void ThirtySecLeftBonusCollect(GameObject sender) {
		BonusWheelManager.Instance.HackResetTimeToShortTimeRemaining();
	}
	
	public void ResetBonusCollect(GameObject sender) {
		Debug.Log("Reseting bonus collect (last_daily_credits)");
		// Guards against a missing player. It then hard-resets the bonus wheel, bonus collect and
		// more-games bonus and tries to show login.
		if (App.Player == null) { 
			Debug.LogError("App.Player is null");
			return;
		}
		BonusWheelManager.HardReset();
		BonusCollect.HardReset();
		MoreGamesBonusManager.HardReset();
		LoginManager.TryShowLogin();
	}

	private void ResetLTPerks(GameObject sender) {
		// The three LTO reset handlers return quietly when there is no TimedSalesHandler.
		// Otherwise they refresh the machine buttons afterwards.
		if (DefaultHandler<TimedSalesHandler>.Instance == null) {
			return;
		}
		DefaultHandler<TimedSalesHandler>.Instance.QAHACK_resetAllLTO();
		if (MachineStateManager_03.Instance != null) {
			MachineStateManager_03.Instance.OnCheckMachineButtonStates();
		}
	}

	private void ResetVIPLTPerks (GameObject sender) {
		if (DefaultHandler<TimedSalesHandler>.Instance == null) {
			return;
		}
		DefaultHandler<TimedSalesHandler>.Instance.QAHACK_resetVIPLTO();
		if (MachineStateManager_03.Instance != null) {
			MachineStateManager_03.Instance.OnCheckMachineButtonStates();
		}
	}

	private void ResetNORMALLTPerks (GameObject sender) {
		if (DefaultHandler<TimedSalesHandler>.Instance == null) {
			return;
		}
		DefaultHandler<TimedSalesHandler>.Instance.QAHACK_resetNORMALLTO();
		if (MachineStateManager_03.Instance != null) {
			MachineStateManager_03.Instance.OnCheckMachineButtonStates();
		}
	}

	public void ToggleScratcherIteration(bool scratcherIterationToggle){
		// These checkbox callbacks copy each new state into a static flag.
		ScratchCardHandler.toggleIter = scratcherIterationToggle;
	}

	public void OnCheckLog(bool logToggle) {
		Hack_ShowLogs = logToggle;
	}
	
	public void OnCheckWarns(bool warnsToggle) {
		Hack_ShowWarns = warnsToggle;
	}
	
	public void OnCheckError(bool errorToggle) {
		Hack_ShowError = errorToggle;
	}

	public void ToggleDoubleUpWinHack(bool state) {
        Game.DubZilch.cheat = state;
	}

	/// <summary>
	/// Maps the clicked speed button to its Time.timeScale and label text; any other sender changes
	/// nothing. Scaled time also stretches every WaitForSeconds in this class's coroutines.
	/// </summary>
	private void TimeScaleSliderChange(GameObject sender) {
		if (sender == this.timePlusQuarter.gameObject) {
			this.timeScaleValue.Label.text = ".25";
			Time.timeScale = 0.25f;
		} else if (sender == this.timePlusHalf.gameObject) {
			this.timeScaleValue.Label.text = ".5";
			Time.timeScale = 0.5f;
		} else if (sender == this.timePluseThreeQuarter.gameObject) {
			this.timeScaleValue.Label.text = ".75";
			Time.timeScale = 0.75f;
		} else if (sender == this.timeOne.gameObject) {
			this.timeScaleValue.Label.text = "1";
			Time.timeScale = 1f;
		} else if(sender == this.timePlusOneAndHalf.gameObject){
			this.timeScaleValue.Label.text = "1.5";
			Time.timeScale = 1.5f; 
		} else if(sender == this.timePlusTwo.gameObject){
			this.timeScaleValue.Label.text = "2";
			Time.timeScale = 2f;
		}
	}
	
	private void ThreeMinutesSales(GameObject sender) {
		// Marks sale time as hacked, resets the sales handler and expires the current sale.
		if (DefaultHandler<SalesHandler>.Instance != null) {
			DefaultHandler<SalesHandler>.Instance.hackedTime = true;
			DefaultHandler<SalesHandler>.Instance.Reset();
			SaleWindowManager.Instance.SaleExpired();
		}
	}
	
	private void ProgressSale(GameObject sender) {
		if (DefaultHandler<SalesHandler>.Instance != null) {
			// The first click switches on hacked progression, starting from sale 0, and later
			// clicks only reset. An open subscription window is hidden before the current sale
			// expires.
			if (!DefaultHandler<SalesHandler>.Instance.hackedProgression) {
				DefaultHandler<SalesHandler>.Instance.hackedProgression = true;
				DefaultHandler<SalesHandler>.Instance.hackedSale = 0;
			}
			DefaultHandler<SalesHandler>.Instance.Reset();
			
			SubscriptionWindow subscriptionWindow = ConnectionlessPopupManager.GetWindow<SubscriptionWindow>();
			if (subscriptionWindow.gameObject.activeSelf) {
				NGUITools.SetActive(subscriptionWindow.gameObject, false);
			}
			SaleWindowManager.Instance.SaleExpired();
		}
	}
	
	private void ResetSeasonalSale(GameObject sender) {
		// Needs both the sales handler and its seasonal handler. It hides the sale windows, resets
		// the seasonal sale and the handler, then updates progression.
		if (DefaultHandler<SalesHandler>.Instance == null) {
			return;
		}
		if (DefaultHandler<SalesHandler>.Instance.seasonalHandler == null) {
			return;
		}
		SaleWindowManager.Instance.HideAll();
		DefaultHandler<SalesHandler>.Instance.seasonalHandler.ResetSale();
		DefaultHandler<SalesHandler>.Instance.Reset();
		SaleWindowManager.Instance.UpdateProgression();
	}

	private void OnMaxOutVault(GameObject sender) {
		TheVaultController.Instance.MakeHugePrize();
	}

	/// <summary>
	/// Every Give...LTO handler grants its own sale type with the same 0 and 0f arguments.
	/// </summary>
	private void Give5xJackpotLTO(GameObject sender) {
		DefaultHandler<TimedSalesHandler>.Instance.GrantSale(SaleType.TimedSale1_Jackpot, 0, 0f);
	}
	
	private void GiveHalfOffTourneyLTO(GameObject sender) {
		DefaultHandler<TimedSalesHandler>.Instance.GrantSale(SaleType.TimedSale2_Tournament, 0, 0f);
	}
	
	private void Give2ndChanceDubUpLTO(GameObject sender) {
		DefaultHandler<TimedSalesHandler>.Instance.GrantSale(SaleType.TimedSale3_DoubleUp, 0, 0f);
	}
	
	private void GiveRespinFreeSpinsLTO(GameObject sender) {
		DefaultHandler<TimedSalesHandler>.Instance.GrantSale(SaleType.TimedSale4_Respin, 0, 0f);
	}
	
	private void GiveUnlockMachinesLTO(GameObject sender) {
		DefaultHandler<TimedSalesHandler>.Instance.GrantSale(SaleType.TimedSale5_UnlockMachines, 0, 0f);
	}
	
	private void Give2xVIPPointsLTO(GameObject sender) {
		DefaultHandler<TimedSalesHandler>.Instance.GrantSale(SaleType.TimedSale6_VipFastTrack, 0, 0f);
	}
	
	private void Give2xJackpotChanceLTO(GameObject sender) {
		DefaultHandler<TimedSalesHandler>.Instance.GrantSale(SaleType.TimedSale7_2xChanceToWinJackpot, 0, 0f);
	}
	
	private void Give2xXPLTO(GameObject sender) {
		DefaultHandler<TimedSalesHandler>.Instance.GrantSale(SaleType.TimedSale8_2xXP, 0, 0f);
	}
	
	private void Give2xHousePrizeLTO(GameObject sender) {
		DefaultHandler<TimedSalesHandler>.Instance.GrantSale(SaleType.TimedSale9_2xQueensFavorWinning, 0, 0f);
	}
	
	private void Give2xTourneyPrizeLTO(GameObject sender) {
		DefaultHandler<TimedSalesHandler>.Instance.GrantSale(SaleType.TimedSale10_2xTournamentWinning, 0, 0f);
	}
	
	private void Give2xClubChallengeLTO(GameObject sender) {
		DefaultHandler<TimedSalesHandler>.Instance.GrantSale(SaleType.TimedSale11_2xClubChallengeContributions, 0, 0f);
	}
	
	private void Give2xClubPointsLTO(GameObject sender) {
		DefaultHandler<TimedSalesHandler>.Instance.GrantSale(SaleType.TimedSale12_2xClubPoints, 0, 0f);
	}
	
	private void CollectSubscription(GameObject sender) {
		SubscriptionHandler.Instance.ForceCollectWithServer();
	}
	
	private void PurchaseNoAds(GameObject sender) {
		// Buys the product whose id the app config stores under the key noAdsUpgrade.
		PurchaseProxy.Purchase(App.Configuration.appConfig.Key("noAdsUpgrade"));
	}
	
	private void PurchaseSecondJackpotWedge(GameObject sender) {
		// Buys the fourth special purchase, index 3, from the spin wheel handler, but only when a
		// bonus wheel is present.
		if (BonusWheelManager.Instance != null) {
			PurchaseProxy.Purchase(SpinWheelPurchaseHandler.SpecialPurchases()[3]["id"].ToString());
		}
	}

	private void ResetMoreGamesClick(GameObject sender) {
		Debug.LogWarning("CS: RESET MORE GAMES");
		MoreGamesBonusManager.HardReset();
	}

	private void ResetDonationsReceived(GameObject sender) {
		// Resets received donations, then quits after a 5-second countdown.
		SocialManager.Instance.QAHACKResetDonationsReceived();
		StartCoroutine(ExitApp(5));
	}
	
	private void CopyDebugLog(GameObject sender) {
		// Copies the whole buffer, not just the 10,000-character view the HUD shows.
		pririto.plugins.SharePlugin.CopyToClipBoard(Hack_LogWithStack, string.Empty);
	}
	private void ClearDebugLog(GameObject sender) {
		Hack_LogWithStack = string.Empty;
	}

	private void ShowLogDebug(GameObject sender) {
		// These show handlers only activate their HUD. Update starts refreshing it on its next
		// throttled pass.
		NGUITools.SetActive(this.LogStackHUD.gameObject, true);
	}

	private void ShowVaultLogicDebug(GameObject sender) {
		NGUITools.SetActive(this.vaultLogicHUD.gameObject, true);
	}
	
	private void ShowSecretGiftLogicDebug(GameObject sender) {
		NGUITools.SetActive(this.secretGiftLogicHUD.gameObject, true);
	}
	
	private void ShowClubPointsDebug(GameObject sender) {
		NGUITools.SetActive(this.clubPointsTrackingHUD.gameObject, true);
	}
	
	private void ShowVipDebug(GameObject sender) {
		NGUITools.SetActive(this.vipFridayDynamicHUD.gameObject, true);
	}

	private void ShowVIPRecognitionFriday(GameObject sender) {
		// Collects the VIP Friday gift through its QA hack, when the gift component exists.
		if (VipFridayGift.Instance != null) {
			VipFridayGift.Instance.QAHACK_CollectVipFridaGift();
		}
	}

	private void OnShowClubReport(GameObject go) {
		ConnectionlessPopupManager.EnableWindow<UIClubsDailyReport>(ConnectionlessPopupManager.WindowIDs.ClubDailyReport, true);
	}

	private void BonusWheelManagerSTFU(GameObject sender) {
		// Flips the BonusWheelManager object's active state.
		NGUITools.SetActive(BonusWheelManager.Instance.gameObject,!BonusWheelManager.Instance.gameObject.activeSelf);
	}

	private void deleteTemporaryUnlockedMachineDates(GameObject sender) {
		// Empties the temporary unlock times in player prefs and saves. It then posts OnDataReady
		// and refreshes the machine buttons.
		PlayerPrefs.SetString("PREFS_machineNameToTemporaryTestTime_Key", string.Empty);
		PlayerPrefs.Save();
		NotificationCenter.DefaultCenter.PostNotification(this, "OnDataReady");
		
		if (MachineStateManager_03.Instance != null) {
			MachineStateManager_03.Instance.OnCheckMachineButtonStates();
		}
	}
	
	//CLEARING SAVE DATA
	private void deleteBigWinData(GameObject sender) {
		// Behind the Clear 3-Star button: empties the stored big-win collection data, saves, then
		// reloads it.
		PlayerPrefs.SetString("PREFS_BigWinCollectionsData_KEY", string.Empty);
		PlayerPrefs.Save();
		BigWinCollectionsManager.reloadData();
	}

	//REFRESH VIP COMP PERK
	private void RefreshVipPerk(GameObject sender) {
		// Refreshes the complimentary perks through the VIP perk window's hack method.
		ConnectionlessPopupManager.GetWindow<VIPComplimentaryPerkWindow>().HackRefreshPerks();
	}


	//other DEBUG Cheats
	private void OnToggleReelsManager(GameObject sender) {
		// Flips the reels manager's debug display.
		MonoSingleton<ReelsManager>.Instance.debugReelDisplay = !MonoSingleton<ReelsManager>.Instance.debugReelDisplay;
	}
	
	private void OnToggleFPS(GameObject sender) {
		// Stores the new visibility for GetRememberedSettings in the next panel. The memory toggle
		// below does the same.
		NGUITools.SetActive(this.debugFPSPanel.gameObject, !this.debugFPSPanel.gameObject.activeInHierarchy);
		ScriptedDebugPanel.showFPSPanel = this.debugFPSPanel.gameObject.activeInHierarchy;
	}
	
	private void OnToggleMemoryUse(GameObject sender) {
		NGUITools.SetActive(this.debugMemoryPanel.gameObject, !this.debugMemoryPanel.gameObject.activeInHierarchy);
		ScriptedDebugPanel.showMemoryPanel = this.debugMemoryPanel.gameObject.activeInHierarchy;
	}

	private void OnClickSwitchToWhiteListedDevice(GameObject sender) {
		// Switches the device's whitelisted status, then recolors the panel to match.
		AllowedDevices.SwitchDevice();
		ScriptedDebugPanel.Instance.UpdateWhiteListedColor();
	}
	
	private void OnClickDebugInfoPanel(GameObject sender) {
		// Clears and refills the info panel before showing it. Without the inspector reference it
		// only logs an error.
		if (debugInfoPanel) {
			debugInfoPanel.Clear();
			debugInfoPanel.DebugInfoPanelInitialRefresh();
			NGUITools.SetActive(debugInfoPanel.gameObject, true);
		} else {
			Debug.LogError("Couldn't find debugInfoPanel. No cheats for you!");
		}
	}

	private void OnClickTrackersInfoPanel(GameObject sender) {
		// Lists each tracker's status, treating an empty status as working. The text goes into the
		// shared Tracker HUD, which is filled and shown only when debugInfoPanel is set.
		string trackersStatusStr = string.Empty;
		Dictionary<string, string> statusDic = PluginObserverManager.Instance.Status(PluginObserverManager.ObserverType.Tracker);
		
		foreach (string name in statusDic.Keys) {
			trackersStatusStr += "\n" + name + ": " + (string.IsNullOrEmpty(statusDic[name]) ? "Working correctly" : statusDic[name]) + "\n";
		}
		
		if (debugInfoPanel) {
			trackersInfoDynamicHUD.Clear();
			trackersInfoDynamicHUD.AddInfo("Trackers Status", "\n" + trackersStatusStr, true);
			NGUITools.SetActive(trackersInfoDynamicHUD.gameObject, true);
		}
	}



	//AltCheats
	private void OnClickNonBuyerScoreMinusTen(GameObject sender) {
		// HackEnabled is raised only around the Score write. The score is then logged and the ad
		// network view reopened with the new value.
		AdsNonBuyerScore.Instance.HackEnabled = true;
		AdsNonBuyerScore.Instance.Score = AdsNonBuyerScore.Instance.Score - 10;
		AdsNonBuyerScore.Instance.HackEnabled = false;
		AdsNonBuyerScore.Instance.LogScore();
		OnClickAdNetworksInfoPanel(this.gameObject);
	}
	private void OnClickNonBuyerScorePlusTen(GameObject sender) {
		AdsNonBuyerScore.Instance.HackEnabled = true;
		AdsNonBuyerScore.Instance.Score = AdsNonBuyerScore.Instance.Score + 10;
		AdsNonBuyerScore.Instance.HackEnabled = false;
		AdsNonBuyerScore.Instance.LogScore();
		OnClickAdNetworksInfoPanel(this.gameObject);
	}

	private void OnClickAdNetworksInfoPanel(GameObject sender) {
		// Same status listing for ad networks, with the non-buyer score appended at the end.
		string adNetworksStatusStr = string.Empty;
		Dictionary<string, string> statusDic = PluginObserverManager.Instance.Status(PluginObserverManager.ObserverType.AdNetwork);
		
		foreach (string name in statusDic.Keys) {
			adNetworksStatusStr += "\n" + name + ": " + (string.IsNullOrEmpty(statusDic[name]) ? "Working correctly" : statusDic[name]) + "\n";
		}

		adNetworksStatusStr += "\n\nNon Buyer Score: " + AdsNonBuyerScore.Instance.Score;
		
		if (debugInfoPanel) {
			trackersInfoDynamicHUD.Clear();
			trackersInfoDynamicHUD.AddInfo("Ad Networks Status", "\n" + adNetworksStatusStr, true);
			NGUITools.SetActive(trackersInfoDynamicHUD.gameObject, true);
		}
	}

	private void OnClickDebugTrackingEvents(GameObject sender) {
		// Fills the tracker HUD with the stored events, then shows it; nothing happens without
		// debugInfoPanel.
		if (!debugInfoPanel) return;
		
		//debug (active) events in DB
		this.InsertDataInDBEvents();
		
		//show the info panel;
		NGUITools.SetActive(trackersInfoDynamicHUD.gameObject, true);
	}

	private void UpdateDebugTrackingOfEvents() {
		// Installed as the HUD's UpdateAction, so each time the HUD invokes it the event listing
		// is rebuilt.
		if (!debugInfoPanel) return;

		//update (active) events in DB
		this.InsertDataInDBEvents();
	}

	//debug (active) videos events in DB
	private void InsertDataInDBEvents() {
		// Groups events under their upper-cased key, one line per event from its ToString,
		// replaces the HUD's content and installs the refresh action. Example: key spin with two
		// events gives a SPIN: heading followed by two --> lines.
		string eventStatusStr = string.Empty;
		Dictionary<string, List<TrackedEvent>> everythingFromDB = LogStash.GetEverything();
		
		foreach (KeyValuePair<string, List<TrackedEvent>> item in everythingFromDB) {
			eventStatusStr += "\n " + item.Key.ToUpper() + ": \n";
			
			for (int i = 0; i < item.Value.Count; i++) {
				eventStatusStr += string.Format("\n--> {0}\n", item.Value[i].ToString());
			}
		}
		
		trackersInfoDynamicHUD.Clear();
		trackersInfoDynamicHUD.AddInfo("Tracked Events", "\n" + eventStatusStr, true);
		trackersInfoDynamicHUD.UpdateAction = UpdateDebugTrackingOfEvents;
	}
	
	private void OnClickPurchaseBridgeInfoPanel(GameObject sender) {
		// Purchase bridge listing, where an empty status reads N/A instead of working.
		string purchaseBridgeStatusStr = string.Empty;
		Dictionary<string, string> statusDic = PluginObserverManager.Instance.Status(PluginObserverManager.ObserverType.PurchaseBridge);
		
		foreach (string name in statusDic.Keys) {
			purchaseBridgeStatusStr += name + ": " + (string.IsNullOrEmpty(statusDic[name]) ? "N/A" : statusDic[name]) + "\n";
		}
		
		if (debugInfoPanel) {
			trackersInfoDynamicHUD.Clear();
			trackersInfoDynamicHUD.AddInfo("Purchase Bridge Status", "\n\n" + purchaseBridgeStatusStr, true);
			NGUITools.SetActive(trackersInfoDynamicHUD.gameObject, true);
		}
	}
	
	private void OnClickGithubInfoPanel(GameObject sender) {
		// Reads a log string from an Android Java helper class through JNI calls, so it depends on
		// that Android class being present. Newlines are doubled for spacing in the HUD.
		string githubInfoStr = string.Empty;
		
		AndroidJavaClass activityHelperClass = new AndroidJavaClass("com.pririto.helpers.ActivityHelper");
		AndroidJavaObject activityHelperInstance = activityHelperClass.CallStatic<AndroidJavaObject>("instance", new object[0]);
		
		githubInfoStr = activityHelperInstance.Call<string>("getGitHubLog", new object[0]);
		
		if (debugInfoPanel) {
			trackersInfoDynamicHUD.Clear();
			trackersInfoDynamicHUD.AddInfo("Github Log", "\n\n" + githubInfoStr.Replace("\n","\n\n"), true);
			NGUITools.SetActive(trackersInfoDynamicHUD.gameObject, true);
		}
	}
	
	private void OnClickRandomHud(GameObject sender) {
		// Opens the Player Info HUD, which Update keeps current while it is enabled.
		if (playerInfoDynamicHUD) {
			NGUITools.SetActive(playerInfoDynamicHUD.gameObject, true);
		} else {
			Debug.LogError("Couldnt find randomHud. Haha, no window info for you!");
		}
	}
	
	private void OnClickAllInfoHud(GameObject sender) {
		if (playerALLInfoDynamicHUD) {
			NGUITools.SetActive(playerALLInfoDynamicHUD.gameObject, true);
		} else {
			Debug.LogError("Couldnt find allInfoHud. Haha, no window info for you!");
		}
	}

	private void OnClickDebugQueuedWindows(GameObject sender) {
		// These panel openers share one shape: show the inspector-assigned panel and close the
		// tweak panel, or log an error when it is missing.
		if (debugQueuedWindowsPanel) {
			NGUITools.SetActive(debugQueuedWindowsPanel.gameObject, true);
			ScriptedDebugPanel.Instance.ShowDebugTweakPanel(false);
		} else {
			Debug.LogError("Couldnt find debugQueuedWindowsPanel. Haha, no window info for you!");
		}
	}

	private void OnClickDebugCameraEvents(GameObject sender) {
		if (debugCameraEventsPanel) {
			NGUITools.SetActive(debugCameraEventsPanel.gameObject, true);
			ScriptedDebugPanel.Instance.ShowDebugTweakPanel(false);
		} else {
			Debug.LogError("Couldnt find camera events panel. Haha, no window info for you!");
		}
	}
	
	private void OnClickDebugRateRecommendPanel(GameObject sender) {
		if (debugRateRecommendPanel) {
			NGUITools.SetActive(debugRateRecommendPanel.gameObject, true);
			ScriptedDebugPanel.Instance.ShowDebugTweakPanel(false);
		} else {
			Debug.LogError("Couldnt find debug rate recommend panel. Haha, no window info for you!");
		}
	}
	
	private void OnClickDebugTutorials(GameObject sender) {
		if (debugQueuedTutorialsPanel) {
			NGUITools.SetActive(debugQueuedTutorialsPanel.gameObject, true);
			ScriptedDebugPanel.Instance.ShowDebugTweakPanel(false);
		} else {
			Debug.LogError("Couldnt find debugQueuedTutorialsPanel. Haha, no window info for you!");
		}
	}
	
	private void OnClickDebugSlotsEngine(GameObject sender) {
		if (debugSlotsEngine) {
			NGUITools.SetActive(debugSlotsEngine.gameObject, true);
			ScriptedDebugPanel.Instance.ShowDebugTweakPanel(false);
		} else {
			Debug.LogError("Couldnt find debugQueuedWindowsPanel. Haha, no window info for you!");
		}
	}
	
	private void OnClickDebugLastHit(GameObject sender) {
		if (debugLastHit) {
			NGUITools.SetActive(debugLastHit.gameObject, true);
			ScriptedDebugPanel.Instance.ShowDebugTweakPanel(false);
		} else {
			Debug.LogError("Couldnt find debugLastHit. Haha, no window info for you!");
		}
	}
	
	private void OnResetSamplingClick(GameObject sender) {
		// Clears the machine's accumulated sample data before a new run.
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.ResetSampling();
	}
	
	private void OnSamplerButtonClick(GameObject sender) {
		// Picks the sample count from the button name. The checks run in order, a later match
		// overrides an earlier one, and the default is 1,000. Example: Sample 100k Plays matches
		// only 100k, giving 100,000. CancelInvoke drops any pending Invoke calls on this component
		// before the run is scheduled.
		ScriptedDebugPanel.Instance.ShowDebugTweakPanel(false);
		int numSamples = 1000;
		if (sender.name.Contains("1k")) {
			numSamples = 1000;
		}
		if (sender.name.Contains("10k")) {
			numSamples = 10000;
		}
		if (sender.name.Contains("100k")) {
			numSamples = 100000;
		}
		if (sender.name.Contains("1M")) {
			numSamples = 1000000;
		}
		
		CancelInvoke();
		StartCoroutine(RunSamples(numSamples));
	}

	
	private void OnPARSCalcButtonClick(GameObject sender) {
		((BlazingFactorySlotMachine)MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine).CalcAndPrintRTP(true);
	}
	
	private void OnBlazingHUDButtonClick(GameObject sender) {
		if (blazingFactoryHUD) {
			NGUITools.SetActive(blazingFactoryHUD.gameObject, true);
		} else {
			Debug.LogError("Couldnt find blazingFactoryHUD. Haha, no window info for you!");
		}
	}

	private void OnLastSpinHUDButtonClick(GameObject sender) {
		if (lastSpinHUD) {
			NGUITools.SetActive(lastSpinHUD.gameObject, true);
		} else {
			Debug.LogError("Couldnt find lastSpinHUD. Haha, no window info for you!");
		}
	}

	/// <summary>
	/// Waits 0.2 scaled seconds after the panel was hidden, then runs all samples in one call.
	/// </summary>
	private IEnumerator RunSamples(int samplesToRun) {
		yield return new WaitForSeconds(0.2f);
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.SampleSpins(samplesToRun);
	}
	
	private void AddVipLevel(GameObject sender) {
		// Stops at the maximum VIP level. Otherwise it adds the points needed for the current
		// level and posts VIP bar and stats refreshes.
		if (DefaultHandler<VipHandler>.Instance.GetVIPLevel(-1, 2) >= DefaultHandler<VipHandler>.Instance.GetMaxVIPLevel(2)) {
			return;
		}
		App.Player.VipPonts += DefaultHandler<VipHandler>.Instance.GetTotalPointsToEarnThisLevel(-1, 2);
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerVIPBar");
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
		
		if (MachineStateManager_03.Instance != null) {
			MachineStateManager_03.Instance.OnCheckMachineButtonStates();
		}
	}
	
	private void DeductVipLevel(GameObject sender) {
		// Stops at level 1 or below. Otherwise it sets points to the required value at index level
		// minus 2, so level 5 reads index 3.
		if (DefaultHandler<VipHandler>.Instance.GetVIPLevel(-1, 2) <= 1) {
			return;
		}
		App.Player.VipPonts = DefaultHandler<VipHandler>.Instance.GetRequiredPointsByIndex(DefaultHandler<VipHandler>.Instance.GetVIPLevel(-1, 2) - 2, 2);
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerVIPBar");
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
		
		if (MachineStateManager_03.Instance != null) {
			MachineStateManager_03.Instance.OnCheckMachineButtonStates();
		}
	}
	
	private void ForceAdsToShow(GameObject sender) {
		// Toggles on AdsWrapper's current state: yellow and OFF restore normal ad logic, and red
		// and ON force ads.
		if (AdsWrapper.AdsHacked()) {
			sender.GetComponent<NiceButton>().SetColor(Color.yellow);
			sender.GetComponent<NiceButton>().label.text = "Force Ads\nHack: OFF";
			AdsWrapper.RestoreAdsLogic();
		} else {
			sender.GetComponent<NiceButton>().SetColor(Color.red);
			sender.GetComponent<NiceButton>().label.text = "Force Ads\nHack: ON";
			AdsWrapper.ForceAdsToShow();
		}
	}
	
	private void ForceVideoAdsToShow(GameObject sender) {	
		// Colors the sender but relabels the stored videoAdsHack field; both refer to the same
		// button.
		if (AdsWrapper.VideoAdsHacked()) {
			sender.GetComponent<NiceButton>().SetColor(Color.yellow);
			this.videoAdsHack.label.text = "Video Ads\nHack: OFF";
			AdsWrapper.RestoreVideoAdsLogic();
		} else {
			sender.GetComponent<NiceButton>().SetColor(Color.red);
			this.videoAdsHack.label.text = "Video Ads\nHack: ON";
			AdsWrapper.ForceVideoAdsToShow();
		}
	}
	
	private void ForceChartboostAdsToShow(GameObject sender) {
		// Turning this network-only mode on also shows the other network's button as OFF.
		if (AdsWrapper.ChartboostForced()) {
			this.chartBoostHack.SetColor(Color.yellow);
			this.chartBoostHack.label.text = "Chartboost\nOnly: OFF";
			AdsWrapper.RestoreChartboostLogic();
		} else {
			this.chartBoostHack.SetColor(Color.red);
			this.chartBoostHack.label.text = "Chartboost\nOnly: ON";
			this.appLovinHack.SetColor(Color.yellow);
			this.appLovinHack.label.text = "Applovin\nOnly: OFF";
			AdsWrapper.ForceChartboostOnly();
		}
	}
	
	private void ForceApplovinAdsToShow(GameObject sender) {
		if (AdsWrapper.ApplovinForced()) {
			this.appLovinHack.SetColor(Color.yellow);
			this.appLovinHack.label.text = "Applovin\nOnly: OFF";
			AdsWrapper.RestoreApplovinLogic();
		} else {
			this.appLovinHack.SetColor(Color.red);
			this.appLovinHack.label.text = "Applovin\nOnly: ON";
			this.chartBoostHack.SetColor(Color.yellow);
			this.chartBoostHack.label.text = "Chartboost\nOnly: OFF";
			AdsWrapper.ForceApplovinOnly();
		}
	}
	
	private void OnResetDays(GameObject sender) {
		// Resets the simulated date through the DateTimeCheat component on this object, then
		// updates the date label and the machine buttons.
		this.GetComponent<DateTimeCheat>().ResetDate(sender);
		this.currentDate.Label.text = DateTimeCheat.GetSimulatedDate();
		if (MachineStateManager_03.Instance != null) {
			MachineStateManager_03.Instance.OnCheckMachineButtonStates();
		}
	}
	
	private void AddDays(GameObject sender) {
		// Needs a DateTimeCheat on this object. It shifts by the amount tied to the sender, and
		// the quiet buttons pass false. Afterwards it redraws the date, resets sales, updates sale
		// progression and refreshes the machine buttons.
		if (this.GetComponent<DateTimeCheat>() == null) {
			return;
		}
		if (sender == this.plus21days.gameObject) {
			this.GetComponent<DateTimeCheat>().AddDays(21);
		} else if (sender == this.minus21days.gameObject) {
			this.GetComponent<DateTimeCheat>().AddDays(-21);
		} else if (sender == this.plus14days.gameObject) {
			this.GetComponent<DateTimeCheat>().AddDays(14);
		} else if (sender == this.minus14days.gameObject) {
			this.GetComponent<DateTimeCheat>().AddDays(-14);
		} else if (sender == this.plus1days.gameObject) {
			this.GetComponent<DateTimeCheat>().AddDays(1);
		} else if (sender == this.minus1days.gameObject) {
			this.GetComponent<DateTimeCheat>().AddDays(-1);
		}else if (sender == this.plus1daysQuiet.gameObject) {
			this.GetComponent<DateTimeCheat>().AddDays(1, false);
		}else if (sender == this.minus1daysQuiet.gameObject) {
			this.GetComponent<DateTimeCheat>().AddDays(-1, false);
		}
		this.DateChangeFunctionality();
		if (DefaultHandler<SalesHandler>.Instance != null) {
			DefaultHandler<SalesHandler>.Instance.Reset();
		}
		if (SaleWindowManager.Instance != null) {
			SaleWindowManager.Instance.UpdateProgression();
		}
		if (MachineStateManager_03.Instance != null) {
			MachineStateManager_03.Instance.OnCheckMachineButtonStates();
		}
	}
		
	private void AddSeconds(GameObject sender) {
		// Independent checks, each matching at most one button: ±3,600 s, ±600 s or ±15 s. Only
		// the date label is refreshed afterwards, not sales or machines.
		DateTimeCheat dt = this.GetComponent<DateTimeCheat>();
		
		if (dt == null) {
			return;
		}
		if (sender == this.AddHours1.gameObject) {
			dt.AddSeconds(3600);
		}
		if (sender == this.MinusHours1.gameObject) {
			dt.AddSeconds(-3600);
		}
		if (sender == this.AddMinutes10.gameObject) {
			dt.AddSeconds(600);
		}
		if (sender == this.MinusMinutes10.gameObject) {
			dt.AddSeconds(-600);
		}
		if (sender == this.AddSeconds15.gameObject) {
			dt.AddSeconds(15);
		}
		if (sender == this.MinusSeconds15.gameObject) {
			dt.AddSeconds(-15);
		}
		this.DateChangeFunctionality();
	}
	
	private void DateChangeFunctionality() {
		// Redraws the date label from DateTimeCheat's simulated date when the label exists.
		if (this.currentDate.Label != null) {
			this.currentDate.Label.text = DateTimeCheat.GetSimulatedDate();
		}
	}
	
	private void SetFixedResults() {
		// Turns reel buttons into debugFixedResults, one slot per reel. A button still showing ??
		// leaves its slot null. Example with 3 reels showing 05, ??, 07: {05, null, 07}. It relies
		// on reelButtons holding a button per reel, which the game scene builds.
		string[] results = new string[MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.numberOfReels];
		for (int i = 0; i < results.Length; i ++) {
			if (reelButtons[i].label.text != "??") {
				results[i] = reelButtons[i].label.text;
			}
		}
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugFixedResults = results;
	}
	
	private void OnCheatEnabledCheckboxClicked(bool value) {
		// Switching the fixed line on or off also re-sends the current buttons' symbols.
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceFixed = value;
		SetFixedResults();
	}
	
	private void OnForceFreespinClicked(bool value) {
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceFreespin = value;
	}
	
	private void OnForceMinigameClicked(bool value) {
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceMinigame = value;
	}
	
	private void OnForceScatterClicked(bool value) {
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceScatter = value;
	}

	private void OnForceJackpotClicked(bool value) {
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceJackpot = value;
	}
	
	private void OnGuaranteeJackpotSymbolsClicked(bool value) {
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugGuaranteeJackpotSymbols = value;
	}
	
	private void OnTheFruitScatter1Clicked(GameObject sender) {
		// Gives each reel a symbol from the fixed set, using an index drawn with
		// RandomSet.singleInRange over 0 to Length-1, then pushes the results.
		string[] scatterSymbols = new string[] {"02","03","04","05","06"};
		for (int i = 0; i < this.reelButtons.Count; i++) {
			this.reelButtons[i].label.text = scatterSymbols[RandomSet.singleInRange(0,scatterSymbols.Length-1)];
		}
		SetFixedResults();
	}
	
	private void OnTheFruitScatter2Clicked(GameObject sender) {
		string[] scatterSymbols = new string[] {"07","08","09"};
		for (int i = 0; i < this.reelButtons.Count; i++) {
			this.reelButtons[i].label.text = scatterSymbols[RandomSet.singleInRange(0,scatterSymbols.Length-1)];
		}
		SetFixedResults();
	}
	
	private void OnTheFruitScatter3Clicked(GameObject sender) {
		// Sets two randomly chosen reels to 10. Both draws can pick the same reel, which leaves
		// only one reel changed.
		this.reelButtons[RandomSet.singleInRange(0,this.reelButtons.Count-1)].label.text = "10";
		this.reelButtons[RandomSet.singleInRange(0,this.reelButtons.Count-1)].label.text = "10";
		SetFixedResults();
	}
	
	/// <summary>
	/// Holds Economy.keyDropRate saved the first time OnForceKeyClicked runs; -1 means nothing has
	/// been saved yet.
	/// </summary>
	private int originalKeyDropRate = -1;
	private void OnForceKeyClicked(bool value) {
		if (this.originalKeyDropRate == -1) { 
			this.originalKeyDropRate = Economy.keyDropRate;
		}
		Economy.keyDropRate = Economy.keyDropRate != -1 ? 1000 : this.originalKeyDropRate;
	}
	
	private void OnEarnFastExperienceClicked(bool value) {
		PlayerScore.Instance.forceFastExp = value;
	}
	
	private void OnEarnNoExperienceClicked(bool value) {
		PlayerScore.Instance.forceNoExp = value;
	}
	
	private void OnGetBigWinsClicked(bool value) {
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugGetBigWins = value;
	}
	
	private void OnHackBigWinPopups(bool value) {
		ScriptedDebugPanelContent.Hack_SpareMeProlongedBigWinPopups = value;
	}
	
	private void OnForceDoubleUpClicked(bool value) {
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceDoubleUp = value;
	}
	
	private void OnForceRubiesClicked(bool value) {
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceRubies = value;
	}
	
	private void OnForceLossClicked(bool value) {
		MonoSingletonSelfGenerating<SlotsEngine>.Instance.debugForceLoss = value;
	}
	
	private void OnSetToNextSymbol(GameObject sender) {
		// Cycles a reel button through the machine's symbols with ?? appended, skipping the XP and
		// jackpot symbols. ?? is never skipped, so the loop always ends. A label not in the list
		// gives index -1, so the next index is 0. Example: [A, XP, B, ??] goes from A past XP to
		// B, and from ?? back to A.
		List<string> allSymb = new List<string>(MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.allSymbols);
		allSymb.Add("??");
		
		int currentIndex = allSymb.IndexOf(sender.GetComponent<NiceButton>().label.text);
		do {
			currentIndex = (currentIndex+1)%allSymb.Count;
		} while (allSymb[currentIndex] == SlotMachine.SYMBOL_XP || allSymb[currentIndex] == SlotMachine.SYMBOL_JACKPOT);
		
		NiceButton buttonToToggle = sender.GetComponent<NiceButton>();
		buttonToToggle.label.text = allSymb[currentIndex];
		// Tries the symbol name as a sprite in the shared symbols atlas. A found sprite shows the
		// image and hides the text; otherwise the text stays visible.
		buttonToToggle.background.spriteName = allSymb[currentIndex];
		buttonToToggle.background.atlas = ScriptedDebugPanel.Instance.symbolsAtlas;
		bool found = buttonToToggle.background.atlas.GetListOfSprites().Contains(buttonToToggle.background.spriteName);
		NGUITools.SetActive(buttonToToggle.background.gameObject, found);
		NGUITools.SetActive(buttonToToggle.label.gameObject, !found);
		
		SetFixedResults();
	}
	
	private void OnResetGameEvents(GameObject sender) {
		// These game-event handlers pass fixed ticket changes, +10 and -9, to every event.
		GameEventsManager.Instance.restartAllEvents();
	}
	
	private void OnAddGameEventTickets(GameObject sender) {
		GameEventsManager.Instance.allEventsPlusTickets(10);
	}
	
	private void OnSubGameEventTickets(GameObject sender) {
		GameEventsManager.Instance.allEventsPlusTickets(-9);
	}
	
	private void OnAlmostCompleteGameEvents(GameObject sender) {
		GameEventsManager.Instance.almostCompleteAllEvents();
	}
	
	private void OnResetAchievementBasedLevel(GameObject sender) {
		AchievementLevelingManager.ResetLevel();
	}

	private void SendAmbassadorCode(GameObject sender) {
		// Needs AmbassadorManager. Empty text, or text containing Ambassador, prompts for a code.
		// A send the manager rejects tells the tester to reset the player first.
		if (AmbassadorManager.Instance == null) {
			return;
		}
		if (string.IsNullOrEmpty(ambTextField.Label.text) || ambTextField.Label.text.Contains("Ambassador")) {
			UpdateAppPrompt.Show("You should enter the other player's code", "Ok");
		} else if (!AmbassadorManager.Instance.QAHACK_SendInstallCode(ambTextField.Label.text)) {
			UpdateAppPrompt.Show("Reset the player before of use ambassador code", "OK");
		}
	}
	
	private void CollectAmbassadorCode(GameObject sender) {
		if (AmbassadorManager.Instance == null) {
			return;
		}
		AmbassadorManager.Instance.QAHACK_ResetReward();
	}
	
	private void DeductAmbassador(GameObject sender) {
		// The three level buttons pass -1, 0 and 1 to QAHACK_AmbassadorLevel.
		if (AmbassadorManager.Instance != null) {
			AmbassadorManager.Instance.QAHACK_AmbassadorLevel(-1);
		}
	}

	private void OnResetAmbassador(GameObject sender) {
		if (AmbassadorManager.Instance != null) {
			AmbassadorManager.Instance.QAHACK_AmbassadorLevel(0);
		}
	}

	private void AddAmbassdor(GameObject sender) {
		if (AmbassadorManager.Instance != null) {
			AmbassadorManager.Instance.QAHACK_AmbassadorLevel(1);
		}
	}
	
	private void ResetAmbassadorLevel(GameObject sender) {
		// Resets the ambassador level, then quits after a 6-second countdown.
		if (AmbassadorManager.Instance == null) {
			return;
		}
		AmbassadorManager.Instance.QAHACK_ResetLevel();
		StartCoroutine(ExitApp(6));
	}

	/// <summary>
	/// Text callbacks for the easy HUDs, polled on every throttled refresh while each HUD is
	/// active.
	/// </summary>
	private string getTime() {
		return "Time.time: " + Time.time.ToString();
	}

	private string getReachability() {
		return "Reachability: " + Application.internetReachability.ToString();
	}

	private string getAddedCreditsTraceString() {
		// Joins the traced credit gains, each followed by a newline.
		string[] str = App.Player.DebugTracedCreditGains.ToArray();
		string finalStr = string.Empty;
		for (int i = 0; i < str.Length; i++) {
			finalStr += str[i] + "\n";
		}
		return finalStr;
	}
}
