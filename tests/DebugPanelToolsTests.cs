/*
 * Drives the QA panel's tools through their buttons, text fields and keys, and asserts on the
 * static and singleton state they change. Each test seeds that state, calls Build, presses
 * controls by label and section, steps frames or seconds, and then reads labels or fields back.
 * The Hooks table pairs each remaining control with a probe lambda and the value the probe should
 * read once Prepare has put every subsystem in a known state. The one theory runs each row on its
 * own panel. Dispose clears static state these tests leave behind before the base cleanup runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>The QA panel's tools: D.Log filters, the debug HUDs, the QA hooks of the other buttons, and the panel's own management.</summary>
public class DebugPanelToolsTests : DebugPanelTest
{
	/// <summary>
	/// Prepare sets the log text and saveWin adds a saved win, and both are static, so they are
	/// undone here before the base disposal.
	/// </summary>
	public override void Dispose()
	{
		com.pririto.helpers.ActivityHelper.gitHubLog = string.Empty;
		BigWinCollectionsManager.SavedWins.Clear();
		base.Dispose();
	}

	string HudText(string name) => Hud(name).label.text;

	/// <summary>
	/// Writes straight into the label of the content's text field named by field, which the
	/// Add/Remove Filter and Send Code buttons then read, so no click or focus is needed.
	/// </summary>
	void Type(string field, string text) => ((ScriptedTextField)EngineHost.GetField(content, field)).Label.text = text;

	string ExitLabel() => ((UILabel)EngineHost.GetField(content, "exitingAppLabel")).text;

	[Fact]
	public void DLogFiltersComeFromTheTextFieldAndTheSectionRebuildsInPlaceListingThem()
	{
		// The list starts with a single filter so each step can be traced: Net, then Net and UI,
		// then UI alone.
		D.typeList = new[] { "Net" };
		Build();
		Transform section = Section("D.Log");
		// The index is recorded before any change so the rebuilt section can be shown to keep its
		// place among its siblings.
		int place = section.GetSiblingIndex();

		Type("dLogTextField", "UI");
		Press("Add Filter", "D.Log");
		Assert.Equal(new[] { "Net", "UI" }, D.typeList);
		Type("dLogTextField", "Net");
		Press("Remove Filter", "D.Log");
		// The filter list changes at once, but the section's labels are only checked after a
		// frame, once the rebuilt section is in place.
		EngineHost.Step();

		Assert.Equal(new[] { "UI" }, D.typeList);
		// Only nodes with a UILabel count, in hierarchy order; whatever follows the fixed labels
		// is the current filter list, here UI alone.
		Assert.Equal(new[] { "D.Log", "Write your filter here", "Add Filter", "Remove Filter", "D.Log Existing Filters:", "UI" },
			Under(section).Select(t => t.GetComponent<UILabel>()).Where(l => l != null).Select(l => l.text));
		Assert.Equal(place, Section("D.Log").GetSiblingIndex());
	}

	[Fact]
	public void HudsOpenFromTheirButtonsAndShowTheirSourcesThePlayerInfoRefreshingEvery30thFrame()
	{
		// The last load is three hours and one minute back, which the info HUD shows as 3 hours
		// ago.
		App.Player.lastLoad = DateTime.UtcNow.AddHours(-3).AddMinutes(-1);
		App.Player.AddCredits(100, "bonus");
		PlayerProperties p = App.Player.Properties;
		// RTP in the all-data HUD is TotalWon over TotalSpent, 95 / 100 = 0.95. The double-up
		// stats give 3 / 6 and 1 / 2, both 50%.
		p.TotalWon = 95; p.TotalSpent = 100; p.DoubleUp2XWins = 3; p.DoubleUp2XTotal = 6; p.DoubleUp4XWins = 1; p.DoubleUp4XTotal = 2;
		// The gift was sent just under an hour ago, so the gift timer below is expected to read 0d
		// 23h 0m 0s.
		SocialManager.NewPlayerGifts.LastGiftedTime = DateTimeCheat.UtcNow.AddHours(-1).AddSeconds(0.5);
		SlotsRNGGod.isLuckyDay = true;
		// The last roll was two hours ago, so the expected next try of 21:59 and some seconds
		// reads as just under 22 hours left; the chance of 8 shows as 1/8.
		PlayerPrefs.SetString("lucky_day_last_roll", DateTime.UtcNow.AddHours(-2).ToString());
		PlayerPrefs.SetInt("lucky_day_chance", 8);
		VaultEconomy.DebugLogicLogs.Add("vault +5");
		Economy.BetPlacedDebugLog = "bet 100";
		ClubManager.Instance.DebugTraceClubPoints.Add("+7 club points");
		// This is a leading x followed by ten thousand y's; the log stack HUD is expected to show
		// exactly the 10000 y's, without the x.
		ScriptedDebugPanelContent.Hack_LogWithStack = "x" + new string('y', 10000);
		EngineHost.SetReachability(NetworkReachability.NotReachable);
		Build();
		// These are set after Build, once the engine and its machine exist. The breakdown HUD
		// starts with this balance and ends with this breakdown.
		SlotsEngine.Instance.debugStartBalance = "1000";
		SlotsEngine.Instance.machine.debugBreakdown = "50 x seven";
		foreach (string button in new[] { "Player Info HUD", "Player All Data HUD", "Vault Logic HUD", "Secret Gift HUD", "See Club Points Trace", "See Logs with Stack",
			"See Last Spin Breakdown", "Test Time (EZHUD)", "Test Network (EZHUD)", "Trace Added Credits (EZHUD)" })
			Press(button, "Debug HUDs");
		EngineHost.Step();

		string info = HudText("Random HUD");
		Assert.Contains("last load: 3 hours ago\n", info);
		Assert.Matches(@"lucky day: yes \(next try 21:59:\d+\)\nlucky day chances: 1/8\n", info);
		Assert.Contains("DubUp 2x wins: 3 / 6 (50%)\nDubUp 4x wins: 1 / 2 (50%) (over!)\n", info);
		Assert.Equal("0d 23h 0m 0s", Text("newPlayerGiftTimeLeft"));
		Assert.Contains("TotalWon: 95\nTotalSpent: 100\nRTP: 0.95\n", HudText("All Player Data"));
		Assert.EndsWith("DebugTracedCreditGains: bonus: 100\nIsHacker: False", HudText("All Player Data"));
		Assert.StartsWith("Start Balance: 1000\n", HudText("Last Spin Breakdown"));
		Assert.EndsWith("---- Breakdown ----: 50 x seven", HudText("Last Spin Breakdown"));
		// HUD titles differ from the button names: See Club Points Trace opens CLUB POINTS GAINS,
		// See Logs with Stack opens Log Stack HUD, and Player Info HUD is read as Random HUD
		// above.
		Assert.Equal(new[] { "vault +5\n", "bet 100", "+7 club points\n", new string('y', 10000), "Reachability: NotReachable", "bonus: 100\n" },
			new[] { "Vault Logic HUD", "Secret Gift HUD", "CLUB POINTS GAINS", "Log Stack HUD", "Test Network", "Trace Added Credits" }.Select(HudText));

		// The value changes after the last refresh. The text stays at 3 / 6 for 29 frames and
		// shows 4 / 6 = 66.7% on the 30th frame. The expected text marks 4 / 6 as over but not 3 /
		// 6.
		p.DoubleUp2XWins = 4;
		EngineHost.Step(29);
		Assert.Contains("DubUp 2x wins: 3 / 6 (50%)\n", HudText("Random HUD"));
		EngineHost.Step();
		Assert.Contains("DubUp 2x wins: 4 / 6 (66.7%) (over!)\n", HudText("Random HUD"));
		Assert.Equal("Time.time: " + Time.time, HudText("Test Time"));
	}

	[Fact]
	public void BlazingHudKeysMoveTheSelectionAndEditItsReelCountEvery10thFrameRecomputingTheRtp()
	{
		Build(Game.GameScenes.game, Machine(SlotMachine.MachineType.BlazingFactory, 3));
		Press("Blazing HUD", "Blazing Factory");
		EngineHost.Step();
		// Runs of spaces are collapsed to one so the assertions don't depend on the HUD's column
		// padding.
		Func<string> hud = () => Regex.Replace(HudText("Blazing HUD"), " +", " ");
		Assert.True(Hud("Blazing HUD").gameObject.activeSelf);
		// In every expected text, cycle is the product of the reels' symbol counts (2·2·2 = 8),
		// hitrate is hits / cycle (2 / 8 = 25%, every 4) and RTP is total pay / cycle (60 / 8 =
		// 750%). Brackets mark the selected cell.
		Assert.Equal("seven: [1] 1 1 \nbar: 1 1 1 \ncycle: 8\nhits: 2\nhitrate: 25% (every 4)\ntotal pay: 60\nRTP: 750%", hud());

		EngineHost.PressKey(KeyCode.RightArrow);
		EngineHost.PressKey(KeyCode.Equals);
		// While the keys are held, nothing changes for nine frames. The tenth frame moves the
		// selection right once and adds one seven to reel 2, giving reels of 2, 3 and 2 symbols:
		// cycle 12, 4 / 12 = 33.33% and 120 / 12 = 1000%.
		EngineHost.Step(9);
		Assert.EndsWith("RTP: 750%", hud());
		EngineHost.Step();
		Assert.Equal("seven: 1 [2] 1 \nbar: 1 1 1 \ncycle: 12\nhits: 4\nhitrate: 33.33% (every 3)\ntotal pay: 120\nRTP: 1000%", hud());

		EngineHost.ReleaseKey(KeyCode.RightArrow);
		EngineHost.ReleaseKey(KeyCode.Equals);
		EngineHost.PressKey(KeyCode.UpArrow);
		EngineHost.PressKey(KeyCode.Minus);
		// UpArrow moves the selection from the seven row to the bar row, and Minus takes the
		// middle bar to 0: cycle 2·2·2 = 8, hitrate 4 / 8 = 50% and RTP 120 / 8 = 1500%.
		EngineHost.Step(10);
		Assert.Equal("seven: 1 2 1 \nbar: 1 [0] 1 \ncycle: 8\nhits: 4\nhitrate: 50% (every 2)\ntotal pay: 120\nRTP: 1500%", hud());
	}

	[Fact]
	public void PanelTogglesAreRememberedSelectorsOpenAndThePanelIsDestroyedUntilTheNextSceneOrRestart()
	{
		// The memory panel starts shown so its toggle can be seen turning it off while pause and
		// frame rate turn on.
		ScriptedDebugPanel.showMemoryPanel = true;
		Build();
		GameObject prefab = Object.FindObjectOfType<ScriptedDebugPanelInstantiator>().debugPanelPrefab;
		foreach (string button in new[] { "Show Pause Button", "Frame Rate: SHOW", "Memory Use: SHOW" }) Press(button);
		Assert.Equal(new[] { true, true, false }, new[] { content.pauseButton, content.debugFPSPanel.gameObject, content.debugMemoryPanel.gameObject }.Select(g => g.activeSelf));
		// The static flags follow the toggles. The first test shows Build applying them, which is
		// why the pause button is back after the panel is rebuilt below.
		Assert.Equal(new[] { true, true, false }, new[] { ScriptedDebugPanel.showPauseButton, ScriptedDebugPanel.showFPSPanel, ScriptedDebugPanel.showMemoryPanel });
		Press("Machines", "General");
		// Machines opens the level camera and level selector, and Languages opens the language
		// selector; both hide the tweak panel.
		Assert.Equal(new[] { true, true, false }, new[] { content.levelCamera.gameObject, content.levelSelector.gameObject, panel.tweakPanel }.Select(g => g.activeSelf));
		Press("Languages", "General");
		Assert.Equal(new[] { true, false }, new[] { content.languageSelector.gameObject, panel.tweakPanel }.Select(g => g.activeSelf));

		Press("Destroy This Whole Panel\n(until scene change)", "General");
		EngineHost.Step();
		// A destroyed Unity object compares false, so this checks that the panel is gone even
		// though the field still holds a reference to it.
		Assert.False(panel);
		NextScene(prefab);
		Assert.True(panel && content.pauseButton.activeSelf);

		Press("Destroy This Whole Panel\n(until app restart)", "General");
		EngineHost.Step();
		// The longer variant also removes the instantiator, so the next scene has nothing to bring
		// the panel back.
		Assert.Null(Object.FindObjectOfType<ScriptedDebugPanelInstantiator>());
		NextScene(prefab);
		Assert.Null(Object.FindObjectOfType<ScriptedDebugPanel>());
	}

	/// <summary>The next scene: the old one's instantiator goes, the new one's brings the panel in again.</summary>
	void NextScene(GameObject prefab)
	{
		// DestroyImmediate removes them at once, so afterwards only the instantiator created by
		// the new scene exists.
		foreach (var old in Object.FindObjectsOfType<ScriptedDebugPanelInstantiator>()) Object.DestroyImmediate(old.gameObject);
		EngineHost.LoadScene(() => Make("DebugPanel").AddComponent<ScriptedDebugPanelInstantiator>().debugPanelPrefab = prefab);
		EngineHost.Step();
		// The base fields are pointed at the new panel, because the old references are to
		// destroyed objects.
		panel = ScriptedDebugPanel.Instance;
		content = panel.content;
	}

	/// <summary>
	/// These are shorthands for the Hooks lambdas. As expression-bodied properties, they fetch the
	/// current singleton and value each time they are called.
	/// </summary>
	static DailyGoalsManager Goals => DailyGoalsManager.Instance;
	static int Queued => OtherWindowsManager.Instance.queue.Count;
	static SalesHandler Sales => DefaultHandler<SalesHandler>.Instance;
	static SaleWindowManager SaleWindows => SaleWindowManager.Instance;
	static QueensFavorManager Queen => QueensFavorManager.Instance;
	static AmbassadorManager Ambassador => AmbassadorManager.Instance;
	static int Sampled => SlotsEngine.Instance.machine.sampledSpins;
	static string LTOs => string.Join(",", DefaultHandler<TimedSalesHandler>.Instance.GetAllActiveTimedSalesForCurrentMode());
	static bool Open<T>() where T : Component => Object.FindObjectOfType<T>() != null;
	/// <summary>
	/// Pairs the window's own active flag with the tweak panel's, so one hook can expect the window
	/// shown and the panel hidden.
	/// </summary>
	object Shown(Component window) => (window.gameObject.activeSelf, panel.tweakPanel.activeSelf);

	/// <summary>Button text (or "ScriptedCheckbox#n", the section's nth checkbox), section, the state it changes and what it becomes from the state Prepare sets.</summary>
	public static TheoryData<string, string, Func<DebugPanelToolsTests, object>, object> Hooks => new()
	{
		{ "Github Log", "Plugin Tracker", t => t.HudText("Tracker HUD"), "Github Log: \n\nv2\n\nfix" },
		{ "Trackers", "Plugin Tracker", t => t.HudText("Tracker HUD"), "Trackers Status: \n\nAdjust: Working correctly\n" },
		{ "Ads & Videos", "Plugin Tracker", t => t.HudText("Tracker HUD"), "Ad Networks Status: \n\nAppLovin: no fill\n\n\nNon Buyer Score: 50" },
		{ "Purchases", "Plugin Tracker", t => t.HudText("Tracker HUD"), "Purchase Bridge Status: \n\nGoogle: N/A\n" },
		{ "Non-Buyer Score -10", "Plugin Tracker", t => AdsNonBuyerScore.Instance.Score, 40 },
		{ "Non-Buyer Score +10", "Plugin Tracker", t => AdsNonBuyerScore.Instance.Score, 60 },
		{ "Debug Events", "Plugin Tracker", t => t.HudText("Tracker HUD"), "Tracked Events: \n\n AMPLITUDE: \n\n--> Spin Win\n" },
		{ "Track as whitelisted", "General", t => (AllowedDevices.IsWhiteListed, t.panel.toggleButton.background.color), (true, Color.green) },
		{ "MEMORY BLOAT (!CRASH!)", "General", t => (((IList)EngineHost.GetField(t.content, "wastedMemory")).Count, t.content.debugMemoryPanel.gameObject.activeSelf), (1, true) },
		{ "Send All (2sec delays)", "General", t => (pririto.plugins.LocalNotificationsPlugin.posted.Count, ScheduleNotificationManager.hackedScheduled && ScheduleNotificationManager.hackedMachinesScheduled), (2, true) },
		{ "Log Amplitude Event Knobs", "General", t => EngineHost.Logged(LogType.Log).Contains("AMPLITUDE KNOBS: spins=3"), true },
		{ "Bonus Collect: 30sec Reset", "Resets", t => Math.Round((BonusWheelManager.nextSpinTime - DateTime.UtcNow).TotalSeconds), 30.0 },
		{ "Reset All Bonuses", "Resets", t => (BonusWheelManager.nextSpinTime, PlayerPrefs.HasKey("last_daily_credits"), MoreGamesBonusManager.gamesInstalled, LoginManager.loginPopupsShown), (DateTime.MinValue, false, 0, 1) },
		{ "Reset Machine Levels", "Resets", t => Object.FindObjectOfType<MachineLeveling>().machineLevels.Count, 0 },
		{ "Reset More Games Bonus", "Resets", t => MoreGamesBonusManager.gamesInstalled, 0 },
		{ "Reset Donations Received", "Resets", t => (SocialManager.Instance.donationsReceived, t.ExitLabel()), (0, "Exiting App in 5") },
		{ "Clear 3-Star", "Resets", t => BigWinCollectionsManager.SavedWins.Count, 0 },
		{ "Send VIP Friday Gift", "Resets", t => VipFridayGift.Instance.collected, true },
		{ "Show Club Report", "Resets", t => Open<UIClubsDailyReport>(), true },
		{ "Tell BonusWheelManager to STFU", "Resets", t => BonusWheelManager.Instance.gameObject.activeSelf, false },
		{ "Simulate Startup Popups", "Main Menu/Lobby", t => (LoginManager.loginPopupsShown, SaleWindowManager.startSimulated, EventsController.startSimulated), (1, true, true) },
		{ "Next Spin = Jackpot", "Main Menu/Lobby", t => (SlotsRNGGod.engagementWheelJackpot, t.panel.tweakPanel.activeSelf), (true, false) },
		{ "Download All Machines", "Main Menu/Lobby", t => MachineStateManager_03.Instance.machines[0].Downloading, false },
		{ "RESET", "Reel Cheats", t => Queen.winProgress, 0f },
		{ "+50% wins", "Reel Cheats", t => Queen.winProgress, 1.5f },
		{ "+1k% wins", "Reel Cheats", t => Queen.winProgress, 11f },
		{ "-75% spins", "Reel Cheats", t => Queen.spinsUsed, 0.75f },
		{ "set last load -8 days", "RNG God", t => (Math.Round((DateTime.UtcNow - App.Player.lastLoad).TotalDays), SlotsRNGGod.returningUserBonusWheelBoost, PlayerPrefs.HasKey("player_last_login")), (8.0, true, true) },
		{ "set early session", "RNG God", t => Math.Round((DateTime.UtcNow - DateTime.Parse(SlotsRNGGod.lastSession)).TotalHours), 5.0 },
		{ "set mini boosted spins", "RNG God", t => SlotsRNGGod.fifthBoostedSpins, 50 },
		{ "add engagement day", "RNG God", t => SlotsRNGGod.incentiveDay, 1 },
		{ "try next lucky day", "RNG God", t => PlayerPrefs.HasKey("lucky_day_last_roll"), true },
		{ "make lucky day", "RNG God", t => SlotsRNGGod.isLuckyDay, true },
		{ "set new app version", "RNG God", t => SlotsRNGGod.lastAppVersion, "" },
		{ "long sess short timer", "RNG God", t => Math.Round((SlotsRNGGod.longSessionEnd - DateTime.UtcNow).TotalMinutes), 1.0 },
		{ "toggle long sess enable", "RNG God", t => SlotsRNGGod.longSessionEnable, true },
		{ "speed up tourneys", "BYOC Tourneys", t => BYOCTournamentManager.Instance.spedUp, true },
		{ "Reset Game Events", "Game Events", t => GameEventsManager.Instance.tickets, 0 },
		{ "+10 Tickets", "Game Events", t => GameEventsManager.Instance.tickets, 15 },
		{ "-9 Tickets", "Game Events", t => GameEventsManager.Instance.tickets, -4 },
		{ "Set Almost Complete", "Game Events", t => GameEventsManager.Instance.almostComplete, true },
		{ "New Day", "Daily Goals", t => (Goals.day, Goals.goalSet, Queued, Open<DailyGoalsPopup>()), (4, 0, 0, true) },
		{ "Next Goals", "Daily Goals", t => (Goals.goalSet, Goals.withEmailGoal, Queued, Open<DailyGoalsPopup>()), (3, false, 0, true) },
		{ "Next Goals w/Email", "Daily Goals", t => (Goals.goalSet, Goals.withEmailGoal, Queued, Open<DailyGoalsPopup>()), (3, true, 0, true) },
		{ "Complete A Goal", "Daily Goals", t => (Goals.goalsCompleted, Queued), (1, 0) },
		{ "Complete A Tier", "Daily Goals", t => (Goals.tiersCompleted, Queued), (1, 0) },
		{ "Almost New Day", "Daily Goals", t => Goals.almostNewDay, true },
		{ "RESET Achiev Levs", "Achievement Levels", t => AchievementLevelingManager.level, 0 },
		{ "Finish Achiev Lev", "Achievement Levels", t => AchievementLevelingManager.level, 3 },
		{ "Advance Day", "Achievement Levels", t => Math.Round((DateTimeCheat.UtcNow - ChallengeTracker.Instance.loginStreakStart).TotalDays), 1.0 },
		{ "Do Login", "Achievement Levels", t => Math.Round((ChallengeTracker.Instance.loginStreakNext - DateTimeCheat.UtcNow).TotalHours), 24.0 },
		{ "Copy", "Debug HUDs", t => pririto.plugins.SharePlugin.clipboard, "log" },
		{ "Clear", "Debug HUDs", t => ScriptedDebugPanelContent.Hack_LogWithStack, "" },
		{ "ScriptedCheckbox#0", "Debug HUDs", t => ScriptedDebugPanelContent.Hack_ShowLogs, false },
		{ "ScriptedCheckbox#1", "Debug HUDs", t => ScriptedDebugPanelContent.Hack_ShowWarns, false },
		{ "ScriptedCheckbox#2", "Debug HUDs", t => ScriptedDebugPanelContent.Hack_ShowError, false },
		{ "Debug Info Panel", "Debug HUDs", t => (t.content.debugInfoPanel.refreshed, t.content.debugInfoPanel.gameObject.activeSelf), (true, true) },
		{ "See Queued Windows", "Debug HUDs", t => t.Shown(t.content.debugQueuedWindowsPanel), (true, false) },
		{ "VIP HUD", "Debug HUDs", t => t.Hud("VIP HUD").gameObject.activeSelf, true },
		{ "Debug Backend", "Debug HUDs", t => Object.FindObjectOfType<DebugBackend>().activate, true },
		{ "Debug events", "Debug HUDs", t => Object.FindObjectOfType<AuditTracker>().activate, true },
		{ "Reels Manager State: SHOW", "Debug HUDs", t => ReelsManager.Instance.debugReelDisplay, true },
		{ "Clear Sample Data", "Sampling", t => Sampled, 0 },
		{ "Sample 1k Plays", "Sampling", t => (Sampled, t.panel.tweakPanel.activeSelf), (1005, false) },
		{ "Sample 10k Plays", "Sampling", t => Sampled, 10005 },
		{ "Sample 100k Plays", "Sampling", t => Sampled, 100005 },
		{ "PARS sheet calc", "Blazing Factory", t => EngineHost.Logged(LogType.Log).Contains("PARS cycle 8, hits 2 (every 4), pays 60, RTP 750%"), true },
		{ "Refresh Complimentary VIP Perks", "Store", t => Object.FindObjectOfType<VIPComplimentaryPerkWindow>().refreshes, 1 },
		{ "Reset LT Perks", "Store", t => LTOs, "" },
		{ "1-Minute Sale: SHOW NEXT!", "Store", t => (Sales.hackedTime, Sales.resets, SaleWindows.salesExpired), (true, 1, 1) },
		{ "Sales: SHOW NEXT!", "Store", t => (Sales.hackedProgression, Sales.hackedSale, SaleWindows.salesExpired, Open<SubscriptionWindow>()), (true, 0, 1, false) },
		{ "Reset Seasonal Sale", "Store", t => (SaleWindows.hidden, Sales.seasonalHandler.resets, Sales.resets, SaleWindows.progressionUpdates), (true, 1, 1, 1) },
		{ "Max out Vault!", "Store", t => TheVaultController.Instance.prize, 1000000000m },
		{ "ScriptedCheckbox#0", "Store", t => ScratchCardHandler.toggleIter, true },
		{ "Subscriptions: COLLECT NOW!", "Store", t => SubscriptionHandler.Instance.collected, 1 },
		{ "Show No Ads Popup", "Ads", t => Open<NoAdsPopup>(), true },
		{ "RESTART GAME", "Date & Time", t => (((GameObject)EngineHost.GetField(t.content, "exitingAppWindow")).activeSelf, t.ExitLabel()), (true, "Exiting App in 3") },
		{ "Send Code", "Ambassador", t => Ambassador.installCode, "AB12" },
		{ "Collect Ambassador Rwrd", "Ambassador", t => Ambassador.rewardCollected, false },
		{ " + ", "Ambassador", t => Ambassador.level, 3 },
	};

	/// <summary>
	/// This runs once per Hooks row, and each row calls Build for its own panel before pressing its
	/// control.
	/// </summary>
	[Theory]
	[MemberData(nameof(Hooks))]
	public void EveryOtherButtonReachesItsSubsystemAndChangesItsState(string control, string section, Func<DebugPanelToolsTests, object> state, object expected)
	{
		// The Main Menu/Lobby row is built in the lobby scene and every other row in a game scene
		// with a three-reel Blazing Factory, because the first test shows Reel Cheats and Blazing
		// Factory only there.
		Build(section == "Main Menu/Lobby" ? Game.GameScenes.Lobby : Game.GameScenes.game, Machine(SlotMachine.MachineType.BlazingFactory, 3),
			typeof(QueensFavorManager), typeof(SocialManager), typeof(AmbassadorManager), typeof(BYOCTournamentManager), typeof(VipFridayGift), typeof(MachineStateManager_03), typeof(MachineLeveling));
		Click(panel.toggleButton.gameObject);
		EngineHost.Step(); // shown a frame, as QA sees it: a checkbox takes clicks once started
		Prepare();
		string[] checkbox = control.Split('#');
		// A control such as ScriptedCheckbox#1 splits into a name and an index, which picks the
		// second object with that name under the section. Any control without a # is found as a
		// button by its text.
		Click(checkbox.Length > 1 ? Under(Section(section)).Where(t => t.name == checkbox[0]).ElementAt(int.Parse(checkbox[1])).gameObject : Button(control, section));
		// Expected values hold a quarter second after the click; Send All, for instance, is
		// expected to have posted 2 notifications by then.
		EngineHost.StepSeconds(0.25f);
		Assert.Equal(expected, state(this));
	}

	[Fact]
	public void AnAmbassadorCodeIsAskedForUntilTypedAndAResetOnceOneWasSent()
	{
		Build(Game.GameScenes.Lobby, null, typeof(AmbassadorManager));
		// With nothing typed, Send Code asks for the other player's code.
		Press("Send Code", "Ambassador");
		Assert.Equal("You should enter the other player's code", UpdateAppPrompt.ShownMessage);
		Ambassador.installCode = "OLD";
		Type("ambTextField", "AB12");
		Press("Send Code", "Ambassador");
		// Once an install code exists, a typed code brings a reset request and the stored code
		// stays OLD. In Hooks the same press stores AB12, because Prepare types AB12 without
		// setting an install code.
		Assert.Equal(("Reset the player before of use ambassador code", "OLD"), (UpdateAppPrompt.ShownMessage, Ambassador.installCode));
	}

	/// <summary>The subsystems in a state each button visibly changes; the windows' prefabs registered, the subscription and VIP perk windows open.</summary>
	void Prepare()
	{
		// Each window type gets a prefab registered under its type name that holds the component,
		// so buttons that open these windows have something to load.
		foreach (Type window in new[] { typeof(NoAdsPopup), typeof(DailyGoalsPopup), typeof(UIClubsDailyReport), typeof(SubscriptionWindow), typeof(VIPComplimentaryPerkWindow) })
			EngineHost.RegisterResource(window.Name, EngineHost.Prefab(window.Name, g => g.AddComponent(window)));
		// Both windows are opened here so the Sales hook can expect the subscription window to be
		// closed and the VIP perk refresh has a window to find.
		ConnectionlessPopupManager.EnableWindow<SubscriptionWindow>();
		ConnectionlessPopupManager.EnableWindow<VIPComplimentaryPerkWindow>();
		// One status per observer type gives the Trackers, Ads & Videos and Purchases HUDs a line
		// each.
		PluginObserverManager.Instance.Status(PluginObserverManager.ObserverType.Tracker)["Adjust"] = "";
		PluginObserverManager.Instance.Status(PluginObserverManager.ObserverType.AdNetwork)["AppLovin"] = "no fill";
		PluginObserverManager.Instance.Status(PluginObserverManager.ObserverType.PurchaseBridge)["Google"] = "";
		com.pririto.helpers.ActivityHelper.gitHubLog = "v2\nfix";
		// A score of 50 makes the -10 and +10 buttons read 40 and 60.
		AdsNonBuyerScore.Instance.Score = 50;
		LogStash.events["amplitude"] = new List<TrackedEvent> { new TrackedEvent { name = "Spin Win" } };
		PlayerPrefs.SetString("amplitude", "spins=3");
		// The key is present so Reset All Bonuses can be seen deleting it. The wheel time set an
		// hour ahead and the 2 installed games below serve the same purpose.
		PlayerPrefs.SetString("last_daily_credits", "x");
		BonusWheelManager.nextSpinTime = DateTime.UtcNow.AddHours(1);
		MoreGamesBonusManager.gamesInstalled = 2;
		Object.FindObjectOfType<MachineLeveling>().machineLevels["pits"] = 3;
		SocialManager.Instance.donationsReceived = 3;
		// This adds a saved win for Clear 3-Star to remove; Dispose clears the static list
		// afterwards.
		BigWinCollectionsManager.saveWin("pits", 5);
		MachineStateManager_03.Instance.machines.Add(new MachineInfo { Downloading = true });
		// Starting from 1, the +50% and +1k% buttons give 1.5 and 11, and RESET gives 0.
		Queen.winProgress = 1;
		SlotsRNGGod.lastAppVersion = "1.0";
		// Starting from 5 tickets, +10 gives 15 and -9 gives -4, so the count is not floored at
		// zero.
		GameEventsManager.Instance.tickets = 5;
		// With day 3 and goal set 2, New Day expects day 4 with set 0, and Next Goals expects set
		// 3.
		Goals.day = 3;
		Goals.goalSet = 2;
		// Each Daily Goals hook is expected to empty this queue, so Queued goes from 1 to 0.
		OtherWindowsManager.Instance.queue.Add(Make("Window"));
		AchievementLevelingManager.level = 2;
		// The next login is an hour overdue, so Do Login is expected to put it 24 hours ahead.
		ChallengeTracker.Instance.loginStreakNext = DateTimeCheat.UtcNow.AddHours(-1);
		ScriptedDebugPanelContent.Hack_LogWithStack = "log";
		// Sampling adds to 5: 1k, 10k and 100k give 1005, 10005 and 100005, and Clear gives 0.
		SlotsEngine.Instance.machine.sampledSpins = 5;
		// Two active timed sales are granted so Reset LT Perks can be seen leaving none.
		DefaultHandler<TimedSalesHandler>.Instance.GrantSale(SaleType.TimedSale1_Jackpot, 1, 0f);
		DefaultHandler<TimedSalesHandler>.Instance.GrantSale(SaleType.TimedSale8_2xXP, 0, 0f);
		Sales.hackedSale = 3;
		// Level 2 makes the plus button give 3, and the reward flag starts set so Collect can be
		// seen clearing it.
		Ambassador.level = 2;
		Ambassador.rewardCollected = true;
		Type("ambTextField", "AB12");
	}
}
