/*
 * Tests the cheats that the QA debug panel generates: credits, level, VIP points, player reset,
 * simulated date and time scale, ad hacks, sales and purchases, and reel results. Each test builds
 * a scene through DebugPanelTest, presses panel buttons by their text and section, and checks the
 * labels, the static game state and the saved prefs. MachineButton registers a lobby machine with
 * MachineStateManager_03 so the level and date cheats can be seen changing its button state. After
 * presses the buttons in turn and records what a probe returns after each press.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using State = MachineStateManager_03.MachineButtonState;

public class DebugPanelCheatsTests : DebugPanelTest
{
	public override void Dispose()
	{
		// ResetStatics restores only plain static fields and some fixed collections, so this
		// dictionary is cleared here. MachineButton fills it, and an entry left over would start a
		// free preview in the next test.
		MachineNewTemporaryUnlock.machineNameToTemporaryTestTime.Clear();
		base.Dispose();
	}

	/// <summary>
	/// NotificationCenter calls OnLevelUp once for each level-up it posts, so count is the number
	/// of level-ups the panel sent.
	/// </summary>
	class LevelUps : MonoBehaviour
	{
		public int count;
		void OnLevelUp() { count++; }
	}

	/// <summary>A lobby button for a machine of level 40 that the scene's MachineStateManager_03 keeps; a free preview starts now.</summary>
	static MachineDisplayRoot_03 MachineButton(bool freePreview)
	{
		var root = Make("Button").AddComponent<MachineDisplayRoot_03>();
		// Gives every public GameObject field of the display root an inactive child named after
		// that field, so code that reads those fields finds an object.
		foreach (var f in typeof(MachineDisplayRoot_03).GetFields().Where(f => f.FieldType == typeof(GameObject))) f.SetValue(root, Make(f.Name, root.gameObject, false));
		root.updateListeners = new MachineDisplay[0];
		MachineStateManager_03.Instance.machines.Add(new MachineInfo { name = "Vampire", unlockLevel = 40, freePreview = freePreview, button = root });
		// The preview's start time is the simulated now, so the date test measures the preview's
		// length from a zero offset.
		if (freePreview) MachineNewTemporaryUnlock.machineNameToTemporaryTestTime["Vampire"] = DateTimeCheat.UtcNow;
		return root;
	}

	/// <summary>What the section shows after each button, pressed in turn.</summary>
	string[] After(string section, Func<string> shows, params string[] buttons) => buttons.Select(b => { Press(b, section); return shows(); }).ToArray();

	[Fact]
	public void CreditCheatsKeepAWholeMultipleOfTheBetBaseAndNeverGoBelowZero()
	{
		var machine = Machine(SlotMachine.MachineType.Pits, 5);
		// With a bet base of 30, the credit cheats round to multiples of 30.
		machine.betBaseMult = machine.currentPlayPrice = 30;
		App.Player.credits = 25;
		Build(Game.GameScenes.Lobby, machine);

		// Starting from 25 credits: -bet gives 0, not -5; initial gives 10000; -50% gives 5000,
		// rounded down to 4980 (166 × 30); +bet gives 5010; +50% gives 7515, rounded down to 7500
		// (250 × 30); +10 bet adds 300 for 7800.
		Assert.Equal(new[] { "0", "10000", "4980", "5010", "7500", "7800" }, After("Player", () => Text("playerCredits"), "-bet", "initial", "-50%", "+bet", "+50%", "+10 bet"));
		Assert.Equal(7800m, App.Player.credits);
		Assert.Equal("7,800", PlayerScore.Instance.creditsLabel.text);
	}

	[Fact]
	public void LevelCheatsSaveTheLevelPostOnLevelUpUpdateTheLabelsAndRecheckTheMachines()
	{
		App.Player.level = 54;
		Build(Game.GameScenes.Lobby, null, typeof(MapHandler), typeof(MachineStateManager_03));
		var root = MachineButton(false);
		var heard = Make("Heard").AddComponent<LevelUps>();
		NotificationCenter.DefaultCenter.AddObserver(heard, "OnLevelUp");

		// From level 54, -25% gives 40.5, which becomes 40, so the button stays available at
		// unlock level 40. Minus takes it to 39 and locks it, and plus brings it back to
		// available.
		Assert.Equal(new[] { "40 available", "39 lockedLevel", "40 available", "65 available", "165 available" },
			After("Player", () => Text("playerLevel") + " " + root.currentState, "-25%", " - ", " + ", "+25", "+100"));
		Assert.Equal((165, 165, "165"), (PlayerPrefs.GetInt("player_level"), Economy.level, PlayerScore.Instance.levelLabel.text));
		// Every one of the five presses posted a level-up and refreshed the perks, but only the
		// three raising presses counted as hacked level-ups.
		Assert.Equal((5, 5, 3), (heard.count, BonusPerk.refreshes, MapHandler.Instance.hackedLevelUps));
		App.Player.level = 1;
		// At level 1 both lowering buttons leave the level at 1 and post no level-up, so the count
		// stays at 5.
		Assert.Equal(new[] { "1", "1" }, After("Player", () => App.Player.level.ToString(), "-25%", " - "));
		Assert.Equal(5, heard.count);
	}

	[Fact]
	public void VipCheatsStepTheLevelThroughItsPointsAndResetClearsAndSavesThem()
	{
		Build();
		EngineHost.Step();

		// Minus at VIP level 1 keeps 0 points. Each step sets the points to its level's threshold
		// (100 for 2, 500 for 3), and RESET returns to level 1 with 0.
		Assert.Equal(new[] { "1 0", "2 100", "3 500", "2 100", "3 500", "1 0" }, After("Store", () => Text("playerVipLevel") + " " + App.Player.VipPonts, " - ", " + ", " + ", " - ", " + ", "RESET"));
		// The default of -1 makes sure the reset really saved a 0 rather than leaving the key
		// unset.
		Assert.Equal(0, PlayerPrefs.GetInt("player_vip_points", -1));
		App.Player.VipPonts = 50000;
		Press(" + ", "Store");
		// At 50000 points the plus press leaves the points unchanged.
		Assert.Equal(50000, App.Player.VipPonts);
	}

	[Fact]
	public void ResetPlayerWipesTheSavedAndSocialDataPutsThePanelBackThenCountsDownAndQuits()
	{
		SocialManager.MemberId = "m7";
		PlayerPrefs.SetInt("player_level", 54);
		Build(Game.GameScenes.Lobby, null, typeof(SocialManager));
		SocialManager.Instance.donationsReceived = 3;
		var gifts = SocialManager.NewPlayerGifts;
		// The exit label is read through reflection, so its text can be sampled during the
		// countdown.
		var label = (UILabel)EngineHost.GetField(content, "exitingAppLabel");

		panel.tweakPanel.transform.localPosition = new Vector3(40f, -20f, 0f); // dragged away by QA
		Press("Reset Player");
		// Sampling starts half a second in and then runs every second, so each sample falls
		// between two ticks: 3, 2, 1, 0, and quit is requested only by the fifth sample.
		EngineHost.StepSeconds(0.5f);
		var countdown = new List<string>();
		for (int i = 0; i < 5; i++, EngineHost.StepSeconds(1)) countdown.Add(label.text + " " + EngineHost.QuitRequested);

		Assert.False(PlayerPrefs.HasKey("player_level"));
		Assert.Equal(("", 0), (SocialManager.MemberId, SocialManager.Instance.donationsReceived));
		// The gift timer must be a new object, not the one captured before the reset.
		Assert.NotSame(gifts, SocialManager.NewPlayerGifts);
		Assert.Equal(Vector3.zero, panel.tweakPanel.transform.localPosition);
		Assert.Empty(EngineHost.Logged(LogType.Error));
		Assert.True(((GameObject)EngineHost.GetField(content, "exitingAppWindow")).activeSelf);
		Assert.Equal(new[] { "3 False", "2 False", "1 False", "0 False", "0 True" }.Select(s => "Exiting App in " + s), countdown);
	}

	[Fact]
	public void DateButtonsMoveTheSimulatedDateShownAndDayMovesRecheckTheMachinesAndSales()
	{
		Build(Game.GameScenes.Lobby, null, typeof(MachineStateManager_03));
		var root = MachineButton(true);
		const int day = 86400;
		// Each step gives a button label, which of the identically labelled buttons to press
		// (nth), the change in the simulated offset in seconds, and the expected state of the
		// Vampire button. One day keeps the free preview, two days lock it, and a negative offset
		// keeps it.
		var steps = new (string button, int nth, int seconds, State state)[]
		{
			("+1", 0, day, State.freePreview), ("+1", 1, day, State.lockedLevel), ("RESET", 0, 0, State.freePreview), ("+21", 0, 21 * day, State.lockedLevel),
			("-21", 0, -21 * day, State.freePreview), ("+14", 0, 14 * day, State.lockedLevel), ("RESET", 1, 0, State.freePreview), ("-14", 0, -14 * day, State.freePreview),
			("-1", 0, -day, State.freePreview), ("-1", 1, -day, State.freePreview), ("+1hr", 0, 3600, State.freePreview), ("-1hr", 0, -3600, State.freePreview),
			("+10min", 0, 600, State.freePreview), ("-10min", 0, -600, State.freePreview), ("+15s", 0, 15, State.freePreview), ("-15s", 0, -15, State.freePreview)
		};
		double offset = 0;
		foreach (var (button, nth, seconds, state) in steps)
		{
			Press(button, "Date & Time", nth);
			// RESET sets the expected offset back to zero instead of adding.
			offset = button == "RESET" ? 0 : offset + seconds;
			var shown = DateTime.ParseExact(Text("currentDate"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			// The cheat clock must lead the real clock by the expected offset, once rounded to
			// whole seconds.
			Assert.Equal(offset, Math.Round((DateTimeCheat.UtcNow - DateTime.UtcNow).TotalSeconds));
			// The shown date has whole seconds and is read a moment after the press, so it may lag
			// the cheat clock by up to 2 seconds.
			Assert.InRange((DateTimeCheat.UtcNow - shown).TotalSeconds, 0, 2);
			Assert.Equal(state, root.currentState);
		}
		// The "(Minimize)" row moves the date without logging it.
		Assert.Equal(6, EngineHost.Logged(LogType.Log).Count(l => l.StartsWith("DateTimeCheat")));
		Assert.Equal((8, 8), (DefaultHandler<SalesHandler>.Instance.resets, SaleWindowManager.Instance.progressionUpdates));

		foreach (var scale in new[] { ".25", ".5", ".75", "1.5", "2", "1" })
		{
			Press(scale, "Date & Time");
			// The label shows the button's own text, and Time.timeScale takes its
			// culture-invariant value. The last press, 1, leaves the normal scale for later tests.
			Assert.Equal((scale, float.Parse(scale, CultureInfo.InvariantCulture)), (Text("timeScaleValue"), Time.timeScale));
		}
	}

	[Fact]
	public void AdHackButtonsToggleAdsWrapperAndShowTheirStateAndOnlyOneNetworkIsForced()
	{
		Build();
		// Buttons are found by their first text, "X: OFF". Substring(15) later strips the
		// "ScriptedButton_" prefix from the object name to get that text back.
		var buttons = new[] { "Force Ads\nHack", "Video Ads\nHack", "Chartboost\nOnly", "Applovin\nOnly" }.Select(b => Button(b + ": OFF", "Ads").GetComponent<NiceButton>()).ToArray();
		// Each button shows ON or OFF (its first text) and, once changed, red or yellow; then AdsWrapper's flags.
		Func<string> shows = () => string.Join(", ", buttons.Select(b => (b.label.text == b.name.Substring(15) ? "OFF" : b.label.text == b.name.Substring(15).Replace("OFF", "ON") ? "ON" : "?")
			+ (b.background.color == Color.red ? " red" : b.background.color == Color.yellow ? " yellow" : "")))
			+ " | " + string.Concat(new[] { AdsWrapper.AdsHacked(), AdsWrapper.VideoAdsHacked(), AdsWrapper.ChartboostForced(), AdsWrapper.ApplovinForced() }.Select(f => f ? 1 : 0));

		// The buttons are pressed in order and then in reverse. Turning Applovin on turns
		// Chartboost off (1110 becomes 1101), so only one network flag is ever set at a time.
		Assert.Equal(new[]
		{
			"ON red, OFF, OFF, OFF | 1000", "ON red, ON red, OFF, OFF | 1100", "ON red, ON red, ON red, OFF yellow | 1110", "ON red, ON red, OFF yellow, ON red | 1101",
			"ON red, ON red, OFF yellow, OFF yellow | 1100", "ON red, ON red, ON red, OFF yellow | 1110", "ON red, OFF yellow, ON red, OFF yellow | 1010", "OFF yellow, OFF yellow, ON red, OFF yellow | 0010"
		}, After("Ads", shows, buttons.Concat(buttons.Reverse()).Select(b => b.name.Substring(15)).ToArray()));
	}

	[Fact]
	public void LtoButtonsGrantTheirSalesAndTheStorePurchasesWaitUnpaidAtBilling()
	{
		var sales = (SaleType[])Enum.GetValues(typeof(SaleType));
		SalesHandler.allowedSales.UnionWith(sales);
		// Four special purchases with ids wedge1 to wedge4; the 2nd Jackpot purchase is expected
		// to ask for wedge4.
		SpinWheelPurchaseHandler.specialPurchases.AddRange(Enumerable.Range(1, 4).Select(i => new Dictionary<string, object> { ["id"] = "wedge" + i }));
		Build();

		foreach (var b in new[] { "5x Jackpot", "50% off Tourney", "2nd Chance DubUp", "Respin Free Spins", "Unlock Machines", "2x VIP Points", "2x Jackpot Ch", "2x XP",
			"2x House Prize", "2x Tourney Prize", "2x Club Challenge", "2x Club Points" }) Press(b, "Store");
		// After the twelve presses, every SaleType is active, listed in enum order.
		Assert.Equal(sales, DefaultHandler<TimedSalesHandler>.Instance.GetAllActiveTimedSalesForCurrentMode());

		Press("2nd Jackpot: PURCHASE!", "Store");
		Assert.Equal("wedge4", PlatformStore.PendingSku);
	}

	[Fact]
	public void RemoveAdsBuysTheBuildsNoAdsOfferAndOnlyAPaidOneStopsAds()
	{
		Build();
		Press("Remove Ads: PURCHASE!", "Store");
		Assert.Equal("slots_noads", PlatformStore.PendingSku);
		PlatformStore.Decline("canceled");
		// A declined purchase must neither mark the player as a purchaser nor save the no-ads key.
		Assert.False(AdsWrapper.IsPurchaser() || PlayerPrefs.HasKey("player_no_ads"));
		Press("Remove Ads: PURCHASE!", "Store");
		PlatformStore.Pay();
		Assert.True(AdsWrapper.IsPurchaser() && PlayerPrefs.GetInt("player_no_ads") > 1);
	}

	[Fact]
	public void ReelCheckboxesSetTheEngineFlagsAndReelButtonsCycleTheFixedResults()
	{
		var machine = Machine(SlotMachine.MachineType.TheFruit, 3);
		machine.allSymbols.AddRange(new[] { SlotMachine.SYMBOL_JACKPOT, "sc" });
		machine.freespinSymbolInfo = "Free Spins";
		machine.minigameSymbolInfo = "Minigame";
		// Force Loss starts on, so clicking its checkbox below turns it off; this is the single
		// false among the expected flags.
		SlotsEngine.Instance.debugForceLoss = true;
		Build(Game.GameScenes.game, machine);
		panel.symbolsAtlas.spriteList.Add(new UIAtlas.Sprite { name = "bar" });
		Click(panel.toggleButton.gameObject);
		EngineHost.Step();
		var engine = SlotsEngine.Instance;
		var labels = new[] { "Free Spins", "Minigame", "Get a Scatter", "Get the Jackpot", "Get Jackpot Symbols", "Use Fixed Line", "Ludicrous EXP", "No EXP",
			"Big Wins (not guaranteed)", "Spare Me Big Win UX", "Force Double Up", "Force Rubies", "Force Loss", "Force Win Double Up" };
		foreach (var label in labels)
		{
			var t = Under(Section("Reel Cheats")).First(l => l.name == "ScriptedLabel_" + label);
			// Each checkbox is the sibling right before its label.
			Click(t.parent.GetChild(t.GetSiblingIndex() - 1).gameObject);
		}
		Assert.Equal(new[] { true, true, true, true, true, true, true, true, true, true, true, true, false, true }, new[] { engine.debugForceFreespin, engine.debugForceMinigame,
			engine.debugForceScatter, engine.debugForceJackpot, engine.debugGuaranteeJackpotSymbols, engine.debugForceFixed, PlayerScore.Instance.forceFastExp, PlayerScore.Instance.forceNoExp,
			engine.debugGetBigWins, ScriptedDebugPanelContent.Hack_SpareMeProlongedBigWinPopups, engine.debugForceDoubleUp, engine.debugForceRubies, engine.debugForceLoss, Game.DubZilch.cheat });

		// The symbols cycle past XP and the jackpot back to "??"; the atlas has a sprite for "bar" only.
		var reels = Enumerable.Range(0, 3).Select(i => Button("??", "Reel Cheats", i).GetComponent<NiceButton>()).ToArray();
		Assert.Equal(new[] { "seven text -,seven,-", "bar sprite -,bar,-", "sc text -,sc,-", "?? text -,-,-" }, Enumerable.Range(0, 4).Select(_ =>
		{
			Click(reels[1].gameObject);
			// Other reels are null in debugFixedResults and print as "-". The background is active
			// only when the atlas has a sprite for the symbol.
			return reels[1].label.text + (reels[1].background.gameObject.activeSelf ? " sprite " : " text ") + string.Join(",", engine.debugFixedResults.Select(r => r ?? "-"));
		}));

		foreach (var (button, symbols) in new[] { ("Make All Fruit Scatter", "02 03 04 05 06"), ("Make All Bar Scatter", "07 08 09") })
		{
			Press(button, "Reel Cheats");
			// Every fixed result must be one of the button's listed values.
			Assert.All(engine.debugFixedResults, r => Assert.Contains(r, symbols.Split(' ')));
		}
		Press("Randomly Make Two 7s", "Reel Cheats");
		Assert.InRange(engine.debugFixedResults.Count(r => r == "10"), 1, 2);
		// The reel buttons' labels must match the fixed results one for one.
		Assert.Equal(reels.Select(b => b.label.text), engine.debugFixedResults);
	}
}
