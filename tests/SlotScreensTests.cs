/*
 * Builds small scenes around the slot screens' components and drives them the way the game does:
 * set fields on the machine, post a notification or call a method, step the engine clock, then
 * check labels, active objects, tweens, particles, music and logged errors. Private fields are
 * wired by name through EngineHost.SetField, and Load is used where they must be in place before
 * the component wakes. StatusBar and Group build parts several tests share. Timed checks bracket a
 * delay by stepping just short of it and just past it.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class SlotScreensTests : SlotsTest
{
	/// <summary>
	/// Gives the controls one status bar, a child named "top bar", and returns it so a test can see
	/// a screen hide and restore it.
	/// </summary>
	static GameObject StatusBar()
	{
		GameControlUI controls = Add<GameControlUI>("controls");
		controls.statusBars = new[] { Make("top bar", controls.gameObject) };
		return controls.statusBars[0];
	}

	/// <summary>
	/// Builds a multiplier group whose count label, fade object, inactive add effect and single win
	/// tween are set by field name; the win tween starts disabled so the test can see the group
	/// switch it on.
	/// </summary>
	static SupernovaMultiplierGroup Group(string name, GameObject parent)
	{
		SupernovaMultiplierGroup group = Add<SupernovaMultiplierGroup>(name, parent);
		EngineHost.SetField(group, "countLabel", Add<UILabel>("count", group.gameObject));
		EngineHost.SetField(group, "fade", Make("fade", group.gameObject));
		EngineHost.SetField(group, "addEffect", Make("add", group.gameObject, false));
		TweenAlpha win = Add<TweenAlpha>("win", group.gameObject);
		win.enabled = false;
		EngineHost.SetField(group, "winEffects", new[] { win });
		return group;
	}

	[Fact]
	public void SupernovaCountsTheTenXSpinsDownThenRunsTheHundredX()
	{
		SupernovaSlotMachine machine = Machine<SupernovaSlotMachine>();
		SupernovaMultiplierGroup g10 = null, g100 = null;
		// Load sets root and both groups before the UI wakes, and the UI starts with its root
		// hidden.
		SupernovaFreeSpinUI ui = Load(() =>
		{
			SupernovaFreeSpinUI u = Add<SupernovaFreeSpinUI>("supernova");
			GameObject root = Make("root", u.gameObject);
			EngineHost.SetField(u, "root", root);
			EngineHost.SetField(u, "group10x", g10 = Group("10x", root));
			EngineHost.SetField(u, "group100x", g100 = Group("100x", root));
			return u;
		});
		Assert.False(Active(ui, "root"));

		// Three queued free spins with superFreespinCount 2: the 10x count reads 2 after the first
		// started spin and 0 after the third, when the 100x group takes over showing 2.
		machine.spinTokens.AddRange(Enumerable.Repeat(SlotMachine.SpinType.FREESPIN, 3));
		machine.superFreespinCount = 2;
		// The hidden root comes up once free spins start and goes down again on OnFreeSpinsEnd.
		Post("OnSpinEnded");
		Post("StartFreeSpin");
		Assert.True(Active(ui, "root"));

		machine.spinType = SlotMachine.SpinType.FREESPIN;
		// A positive payout on the started spin goes with the 10x win tween switching on while the
		// 100x one stays off and its add effect shows.
		machine.finalCreditPayout = 50;
		Post("OnSpinStarted");
		Assert.Equal("2", Text(g10, "count"));
		Assert.False(Active(g10, "fade"));
		Assert.True(g10.transform.Find("win").GetComponent<TweenAlpha>().enabled);
		Assert.True(Active(g100, "add"));
		Assert.False(g100.transform.Find("win").GetComponent<TweenAlpha>().enabled);

		Post("OnSpinStarted");
		Post("OnSpinStarted");
		Assert.Equal("0", Text(g10, "count"));
		Assert.True(Active(g10, "fade"));
		Assert.True(g100.transform.Find("win").GetComponent<TweenAlpha>().enabled);
		Assert.Equal("2", Text(g100, "count"));
		Post("OnFreeSpinsEnd");
		Assert.False(Active(ui, "root"));
	}

	[Fact]
	public void WealthGodShowsSpinsMultiplierMeterBonusBarsAndTotalWin()
	{
		WealthGodSlotMachine machine = Machine<WealthGodSlotMachine>();
		// With a max multiplier of 3 and values {2, 3, 4}, spin 1 is expected to show the 2x
		// multiplier, mark the 3x slot used, disable the 4x slot and light only the first of five
		// bonus bars.
		machine.freespinMaxMult = 3;
		machine.freespinNumber = 1;
		machine.spinTokens.AddRange(Enumerable.Repeat(SlotMachine.SpinType.FREESPIN, 8));
		GameObject normal = Make("normal UI");
		WealthGodUI ui = Load(() =>
		{
			WealthGodUI u = Add<WealthGodUI>("wealth god");
			// Makes n children named name0 to name(n-1) under the UI, matching the names the shown
			// helper reads back.
			System.Func<string, int, GameObject[]> row = (name, n) => Enumerable.Range(0, n).Select(i => Make(name + i, u.gameObject)).ToArray();
			u.normalFreeSpinUI = normal;
			u.spinsLeft = Add<UILabel>("spins", u.gameObject);
			u.totalWinAmount = Add<CountUpLabel>("total", u.gameObject);
			u.multiplierValues = new[] { 2, 3, 4 };
			u.multipliers = row("mult", 3);
			u.multiplierGlows = row("glow", 3);
			u.multDisabled = row("disabled", 3);
			u.multUsed = row("used", 3);
			u.bonusGlows = row("bar", 5);
			u.backgroundLightEffect = Make("background", u.gameObject, false);
			Animation clips = Add<Animation>("lights", u.gameObject);
			clips.AddClip(new AnimationClip(), "idle");
			clips.AddClip(new AnimationClip(), "allOff");
			Make("light", clips.gameObject);
			u.lights = clips.gameObject.AddComponent<LightEffectsAnim>();
			return u;
		});
		// Reads which numbered children are active: five for the bonus bars, three for each
		// multiplier row.
		System.Func<string, bool[]> shown = prefix => Enumerable.Range(0, prefix == "bar" ? 5 : 3).Select(i => Active(ui, prefix + i)).ToArray();

		// Waking the UI hides the normal free spin UI, and deactivating it at the end brings that
		// UI back.
		Assert.False(normal.activeSelf);
		Assert.Equal("8", Text(ui, "spins"));
		Assert.Equal(new[] { true, false, false }, shown("mult"));
		Assert.Equal(new[] { false, false, true }, shown("disabled"));
		Assert.Equal(new[] { false, true, false }, shown("used"));
		Assert.Equal(new[] { true, false, false, false, false }, shown("bar"));

		// By spin 6 the second multiplier shows and all five bars are lit; the background and
		// light effects run until the spin ends.
		machine.freespinNumber = 6;
		Post("OnSpinStarted");
		Assert.Equal(new[] { false, true, false }, shown("mult"));
		Assert.All(shown("bar"), Assert.True);
		Assert.True(Active(ui, "background") && Active(ui, "lights/light"));
		Post("OnSpinEnded");
		Assert.False(Active(ui, "lights/light"));

		// The total counts up to 1500 over about a second, so the clock passes 1.1 seconds before
		// the label is read.
		machine.totalFreespinPayout = 1500m;
		Post("UpdatePlayerStats");
		EngineHost.StepSeconds(1.1f);
		Assert.Equal("1,500", Text(ui, "total"));
		ui.gameObject.SetActive(false);
		Assert.True(normal.activeSelf);
	}

	[Fact]
	public void VampireShowsTheScattersToGetWhileSpinsRemainAndHidesAtTheTarget()
	{
		VampireSlotMachine machine = Machine<VampireSlotMachine>();
		machine.symbolsLocked = new bool[5, 3];
		// Locks cells [i % 5, i / 5] for i 0 to 6, the whole first row of five plus two of the
		// second, seven in all; the message asks for 3 more, and locking i 7 to 9 at the end
		// reaches ten and hides it.
		for (int i = 0; i < 7; i++) machine.symbolsLocked[i % 5, i / 5] = true;
		GameObject bar = StatusBar();
		VampireUI ui = Add<VampireUI>("vampire");
		TweenPosition tween = Add<TweenPosition>("message", ui.gameObject);
		EngineHost.SetField(ui, "vampireLockMessage", tween);
		EngineHost.SetField(ui, "labelMessage", Add<UILabel>("label", ui.gameObject));
		// One step runs the screen's startup, which leaves the message tween off.
		EngineHost.Step();
		Assert.False(tween.enabled);

		machine.spinsTilUnlock = 2;
		Post("OnSpinEnded");
		// The message mixes colour codes with the count still needed and the spins left, and drops
		// the plural at one spin.
		Assert.Equal("STICKY SCATTERS! [fef699]GET [FF0500]3 [fef699] IN [FF0500]2 [fef699] SPINS", Text(ui, "label"));
		Assert.True(tween.enabled && tween.amountPerDelta > 0);
		Assert.False(bar.activeSelf);
		machine.spinsTilUnlock = 1;
		Post("OnSpinEnded");
		Assert.EndsWith("IN [FF0500]1 [fef699] SPIN", Text(ui, "label"));

		// Going full screen plays the tween backwards and leaving it plays it forwards again,
		// while the status bar stays hidden throughout.
		Post("OnFullScreenToggle", new Hashtable { { "isFullScreen", true } });
		Assert.True(tween.amountPerDelta < 0);
		Post("OnFullScreenToggle", new Hashtable { { "isFullScreen", false } });
		Assert.True(tween.amountPerDelta > 0);
		Assert.False(bar.activeSelf);

		// Reaching ten locked scatters slides the message back and restores the status bar.
		for (int i = 7; i < 10; i++) machine.symbolsLocked[i % 5, i / 5] = true;
		Post("OnSpinEnded");
		Assert.True(tween.amountPerDelta < 0);
		Assert.True(bar.activeSelf);
	}

	[Fact]
	public void ThunderBuffaloMarksMissesAndCashesBackMinigameCredits()
	{
		ThunderBuffaloSlotMachine machine = Machine<ThunderBuffaloSlotMachine>();
		GameObject bar = StatusBar();
		UILabel win = Add<UILabel>("win");
		Add<WinValueDisplay>("win display").labels = new[] { win };
		TransformPositionManager places = Add<TransformPositionManager>("places");
		// Two coin stack spawn points and one destination are registered by name for the coin
		// stacks.
		places.names = new[] { "BASE_COIN_STACK_SPAWNS", "BASE_COIN_STACK_SPAWNS", "CoinDestination" };
		places.transforms = places.names.Select(n => Make(n).transform).ToArray();
		CoinStackManager coins = Add<CoinStackManager>("coins");
		coins.coinStackPrefab = EngineHost.Prefab("stack");
		ThunderBuffaloCashBackUI ui = Add<ThunderBuffaloCashBackUI>("buffalo");
		TweenPosition top = Add<TweenPosition>("top", ui.gameObject);
		EngineHost.SetField(ui, "topMessageGroup", top);
		EngineHost.SetField(ui, "cashBackGroup", Make("cash back", ui.gameObject));
		EngineHost.Step();
		Assert.False(top.enabled || Active(ui, "cash back"));

		machine.numMisses = 2;
		Post("OnSpinEnded");
		// Two misses give a 25-character line: "X", four spaces, "X", then 19 spaces.
		Assert.Equal("X    X" + new string(' ', 19), win.text);
		Assert.True(top.enabled && !bar.activeSelf);

		// Three misses with a 500 credit minigame value show the cash back group between 1.9 and
		// 2.1 seconds, leave two coin stacks under the manager, and those are gone 1.1 seconds
		// later.
		machine.numMisses = 3;
		machine.minigameHitCreditValue = 500m;
		Post("OnSpinEnded");
		EngineHost.StepSeconds(1.9f);
		Assert.True(Active(ui, "cash back"));
		EngineHost.StepSeconds(0.2f);
		Assert.False(Active(ui, "cash back"));
		Assert.Equal(2, coins.transform.childCount);
		EngineHost.StepSeconds(1.1f);
		Assert.Equal(0, coins.transform.childCount);

		machine.numMisses = 0;
		// No misses slides the top message back and shows the status bar again.
		Post("OnSpinEnded");
		Assert.True(top.amountPerDelta < 0 && bar.activeSelf);
	}

	[Fact]
	public void TheFruitHotStreakLoopsFreeSpinMusicArmsTheBannerOnceAndRestoresTheMusic()
	{
		SlotsApp.game = GlobalGameNames.GameNames.mfruitspn;
		TheFruitSlotMachine machine = Machine<TheFruitSlotMachine>(SlotMachine.MachineType.TheFruit);
		LevelManager.SoundSet sounds = new LevelManager.SoundSet { backgroundMusic = new AudioClip(), freeSpinsMusic = new AudioClip() };
		LevelManager.CurrentLevel.soundSet = sounds;
		TheFruitHotStreakUI ui = Add<TheFruitHotStreakUI>("fruit");
		foreach (string name in new[] { "hotStreakGroup", "hotStreakFlameEffect", "standardBG", "classicBG" })
			EngineHost.SetField(ui, name, Make(name, ui.gameObject, false));
		TweenPosition effect = Add<TweenPosition>("effect", ui.gameObject, false);
		EngineHost.SetField(ui, "hotStreakEffect", effect);
		// On startup the classic background shows rather than the standard one.
		EngineHost.Step();
		Assert.True(Active(ui, "classicBG") && !Active(ui, "standardBG"));

		// A triggered respin switches to the free spin music and shows the hot streak group, with
		// the effect object active but its tween still off.
		machine.respinTriggered = true;
		Post("OnSpinEnded");
		Assert.Same(sounds.freeSpinsMusic, SoundManager.music);
		Assert.True(Active(ui, "hotStreakGroup") && Active(ui, "effect") && !effect.enabled);
		ui.SendMessage("HotStreakEffectStart");
		// The effect tween is enabled by 2.3 seconds after HotStreakEffectStart, and a further
		// respin ending leaves it enabled.
		EngineHost.StepSeconds(2.3f);
		Assert.True(effect.enabled);
		Post("OnSpinEnded");
		Assert.True(effect.enabled);

		// Ending the streak puts the background music back and hides the group.
		machine.respinTriggered = false;
		Post("OnSpinEnded");
		Assert.Same(sounds.backgroundMusic, SoundManager.music);
		Assert.False(Active(ui, "hotStreakGroup"));

		// With no background clip, ending a later streak leaves the music null rather than keeping
		// the free spin clip.
		sounds.backgroundMusic = null;
		machine.respinTriggered = true;
		Post("OnSpinEnded");
		machine.respinTriggered = false;
		Post("OnSpinEnded");
		Assert.Null(SoundManager.music);
	}

	[Fact]
	public void MysterySpinnersRevealTheSymbolsOneByOneThenCallBackAndPoof()
	{
		Machine<MysteryStacksSlotMachine>().mysterySymbols = new[] { "gold", "jade", "ruby" };
		MysterySymbolSpinners spinners = Load(() =>
		{
			MysterySymbolSpinners s = Add<MysterySymbolSpinners>("mystery");
			s.effectRoot = s.gameObject;
			s.spinnerTargets = Enumerable.Range(0, 3).Select(i => Add<UISprite>("target", Make("spinner" + i, s.gameObject))).ToArray();
			s.mysteryTexture = new[] { Add<UITexture>("texture", s.gameObject) };
			s.poofParticles = new[] { Add<ParticleSystem>("poof", s.gameObject) };
			return s;
		});
		// After loading, the spinners, the poof particles and the mystery texture are all off.
		Assert.False(Active(spinners, "spinner0") || Active(spinners, "poof") || spinners.mysteryTexture[0].enabled);

		spinners.gameObject.SetActive(false);
		spinners.gameObject.SetActive(true);
		bool finished = false;
		// The first spinner shows gold by 0.3 seconds while the third is still hidden; by 0.6
		// seconds the third shows ruby and the callback has run; by 0.9 seconds the poof plays and
		// the spinners are hidden.
		MysterySymbolSpinners.startSpinning(() => finished = true);
		EngineHost.StepSeconds(0.3f);
		Assert.True(Active(spinners, "spinner0") && !Active(spinners, "spinner2"));
		Assert.Equal("gold", spinners.spinnerTargets[0].spriteName);
		EngineHost.StepSeconds(0.3f);
		Assert.True(finished);
		Assert.Equal("ruby", spinners.spinnerTargets[2].spriteName);
		Assert.False(spinners.poofParticles[0].isPlaying);
		EngineHost.StepSeconds(0.3f);
		Assert.True(spinners.poofParticles[0].isPlaying);
		Assert.False(Active(spinners, "spinner2"));
	}

	[Fact]
	public void RespinStreakShowsOneMessageAndBurstsOnTheLastReel()
	{
		// Three reels, each with an inactive streak burst child that carries a particle system.
		Machine<SlotMachine>().numberOfReels = 3;
		ReelFX fx = Add<ReelFX>("reel fx");
		Add<ReelsManager>("reels").reelFX = fx;
		fx.reels = Enumerable.Range(0, 3).Select(i => Make("reel" + i).transform).ToArray();
		foreach (Transform reel in fx.reels)
			Add<ReelFX.ReelFXTypeStreakParticleBurst>("burst", reel.gameObject, false).gameObject.AddComponent<ParticleSystem>();
		BetControls bets = WatchBetControls();
		RespinStreakMessage message = Add<RespinStreakMessage>("respin", null, false);
		message.casinoMessage = Make("casino", message.gameObject);
		message.pitsMessage = Make("pits", message.gameObject, false);
		message.fruitMessage = Make("fruit", message.gameObject);

		// Only the pits message shows, and the initial locked particle plays on the last reel
		// alone, index 2, not on reel 1.
		message.SetPitsMessage();
		message.Show();
		message.PlayIntialLockedParticle();
		Assert.Equal(new[] { false, true, false }, new[] { "casino", "pits", "fruit" }.Select(m => Active(message, m)));
		Assert.True(fx.reels[2].GetComponentInChildren<ParticleSystem>().isPlaying);
		Assert.False(fx.reels[1].GetComponentInChildren<ParticleSystem>(true).isPlaying);
		message.Hide();
		Assert.False(message.gameObject.activeSelf);
		// Showing hid the bet controls and hiding showed them again, in that order.
		Assert.Equal(new[] { "hide", "show" }, bets.posted);
	}

	[Fact]
	public void StackStreakHidesTheSpinsRemainingWhileUpAndSlidesOutBeforeHiding()
	{
		// The spins remaining object is registered in the position manager under its own name; the
		// banner hides it while up and shows it again on Hide.
		GameObject sharknado = Make("spins_remaining_sharknado");
		TransformPositionManager places = Add<TransformPositionManager>("places");
		places.names = new[] { sharknado.name };
		places.transforms = new[] { sharknado.transform };
		BetControls bets = WatchBetControls();
		StackStreakMessage banner = Add<StackStreakMessage>("stack streak", null, false);
		foreach (string tween in new[] { "tweenposition", "tweenpositionFreeSpins" })
			EngineHost.SetField(banner, tween, Add<TweenPosition>(tween, banner.gameObject));
		EngineHost.SetField(banner, "tweenscale", Add<TweenScale>("scale", banner.gameObject));
		EngineHost.SetField(banner, "regularGroup", Make("regular", banner.gameObject));
		EngineHost.SetField(banner, "FreeSpinsGroup", Make("free spins", banner.gameObject, false));

		// ShowFreeSpins activates the banner with the free spins group in place of the regular
		// one.
		banner.ShowFreeSpins();
		Assert.True(banner.gameObject.activeSelf && Active(banner, "free spins"));
		Assert.False(Active(banner, "regular") || sharknado.activeSelf);
		// Hide restores the spins remaining object at once, but the bet controls are shown and the
		// banner deactivated only between 0.9 and 1.1 seconds later.
		banner.Hide();
		Assert.True(sharknado.activeSelf);
		EngineHost.StepSeconds(0.9f);
		Assert.Equal(new[] { "hide" }, bets.posted);
		EngineHost.StepSeconds(0.2f);
		Assert.Equal(new[] { "hide", "show" }, bets.posted);
		Assert.False(banner.gameObject.activeSelf);
	}

	[Fact]
	public void FreeSpinStatusBarSetsEverySpinsAndTotalWinLabelZeroToo()
	{
		FreeSpinStatusBar bar = Add<FreeSpinStatusBar>("status bar");
		bar.spinsRemainingLabel = Add<UILabel>("spins", bar.gameObject);
		bar.moreSpinsRemainingLabel = new[] { Add<UILabel>("big spins", bar.gameObject) };
		bar.spinsTotalWonLabel = new[] { Add<CountUpLabel>("won", bar.gameObject), Add<CountUpLabel>("big won", bar.gameObject) };
		// 7 goes to the main spins label and to every extra spins label.
		bar.SetSpinsRemainingLabel(7);
		foreach (CountUpLabel won in bar.spinsTotalWonLabel) won.GetComponent<UILabel>().text = "--";
		// A zero total is written at once to every won label, overwriting "--", while 1200 counts
		// up over about a second.
		bar.SetTotalWinLabel(0m);
		Assert.Equal(new[] { "0", "0" }, bar.spinsTotalWonLabel.Select(l => l.GetComponent<UILabel>().text));
		bar.SetTotalWinLabel(1200m);
		EngineHost.StepSeconds(1.1f);
		Assert.Equal(new[] { "7", "7", "1,200", "1,200" }, bar.GetComponentsInChildren<UILabel>().Select(l => l.text));
	}

	[Fact]
	public void WinBoxRestartsTweensOnANewLineColourAndRecoloursTheParticles()
	{
		LinesManager lines = Add<LinesManager>("lines");
		lines.winColors = new[] { Color.red, Color.green };
		WinBoxParticleEffect box = Load(() =>
		{
			WinBoxParticleEffect b = Add<WinBoxParticleEffect>("win box");
			b.useColor = true;
			EngineHost.SetField(b, "particleSystems", new[] { Add<ParticleSystem>("sparks", b.gameObject) });
			OnDisableResetTweens reset = Add<OnDisableResetTweens>("tweens", b.gameObject);
			Add<TweenScale>("pulse", reset.gameObject);
			EngineHost.SetField(b, "resetTweens", reset);
			Animation flash = b.gameObject.AddComponent<Animation>();
			flash.AddClip(flash.clip = new AnimationClip(), "flash");
			EngineHost.SetField(b, "animationToPlay", flash);
			return b;
		});
		TweenScale pulse = box.GetComponentInChildren<TweenScale>();
		Animation animation = box.GetComponent<Animation>();
		ParticleSystem sparks = box.GetComponentInChildren<ParticleSystem>();
		// More than a second after loading, neither the pulse tween nor the flash animation is
		// running.
		EngineHost.StepSeconds(1.1f);
		Assert.False(pulse.enabled || animation.isPlaying);

		Post("OnWinningLineColorChange");
		Assert.True(pulse.enabled && animation.isPlaying && sparks.isPlaying);
		Assert.Equal(Color.red, sparks.startColor);
		EngineHost.StepSeconds(1.1f);
		Post("OnWinningLineColorChange");
		Assert.True(animation.isPlaying && !pulse.enabled);
		lines.currentFlashingLine = 1;
		Post("OnWinningLineColorChange");
		Assert.True(pulse.enabled);
		Assert.Equal(Color.green, sparks.startColor);
	}

	/// <summary>
	/// Makes an object named and tagged with one viewport corner tag, at the given position.
	/// </summary>
	static void Corner(string tag, Vector3 position)
	{
		GameObject corner = Make(tag);
		corner.tag = tag;
		corner.transform.position = position;
	}

	[Fact]
	public void HighlightersPanelMovesUnderTheControlsToTheViewportCentre()
	{
		Add<SymbolPositionManager>("symbols").winboxCameraSpace = CameraSpace.UI;
		GameObject uiRoot = Make("ui root");
		// Layer 5 on the controls is the layer the panel is expected to copy.
		Add<GameControlUI>("controls", uiRoot).gameObject.layer = 5;
		Corner("ViewportTopLeft", new Vector3(0, 10, 0));
		Corner("ViewportBottomRight", new Vector3(20, 0, 0));
		HighlightersPanel panel = Add<HighlightersPanel>("highlighters");
		EngineHost.Step();
		Assert.Same(uiRoot.transform, panel.transform.parent);
		Assert.Equal(5, panel.gameObject.layer);
		// The panel moves under the controls' parent and sits at the corners' centre, (0, 10) and
		// (20, 0) giving (10, 5), with z at 1.4.
		Assert.Equal(new Vector3(10, 5, 1.4f), panel.transform.position);
	}

	[Fact]
	public void HighlightersPanelIsOffWithoutWinBoxesAndLogsMissingOrExtraCorners()
	{
		SymbolPositionManager symbols = Add<SymbolPositionManager>("symbols");
		Add<GameControlUI>("controls", Make("ui root"));
		HighlightersPanel panel = Add<HighlightersPanel>("no win boxes");
		EngineHost.Step();
		// Without UI-space win boxes the panel disables itself.
		Assert.False(panel.enabled);

		symbols.winboxCameraSpace = CameraSpace.UI;
		Add<HighlightersPanel>("no corners");
		EngineHost.Step();
		// The extra corners are placed only after the no corners panel has stepped, so that panel
		// logs the missing top-left and this one logs the duplicate.
		Corner("ViewportTopLeft", Vector3.zero);
		Corner("ViewportTopLeft", Vector3.zero);
		Corner("ViewportBottomRight", Vector3.zero);
		Add<HighlightersPanel>("two top lefts");
		EngineHost.Step();
		Assert.Equal(new[] { "Couldn't find ViewportTopLeft", "Found multiple ViewportTopLeft" }, EngineHost.Logged(LogType.Error));
	}

	[Fact]
	public void PositionToReelDifferenceCentresBetweenTheCornersWhenTheyMove()
	{
		Transform top = Make("top").transform, bottom = Make("bottom").transform;
		top.position = new Vector3(0, 4, 0);
		bottom.position = new Vector3(0, -2, 0);
		PositionToReelDifference centre = Add<PositionToReelDifference>("centre");
		centre.viewportTopLeft = top;
		centre.viewportBottomRight = bottom;
		centre.transform.position = new Vector3(3, 0, 7);
		EngineHost.Step();
		// Corners at y 4 and -2 centre the object at y 1, with x and z kept.
		Assert.Equal(new Vector3(3, 1, 7), centre.transform.position);
		centre.transform.position = new Vector3(3, 0, 7);
		EngineHost.Step();
		// Moving the object while the corners stay put is not corrected, but moving the bottom
		// corner to 0 recentres it at (4 + 0) / 2 = 2.
		Assert.Equal(0f, centre.transform.position.y);
		bottom.position = Vector3.zero;
		EngineHost.Step();
		Assert.Equal(2f, centre.transform.position.y);
	}

	[Fact]
	public void SlotsLoaderLogsAnErrorWhenNoSoundsLoaderIsUpAfterATenthOfASecond()
	{
		Add<SlotsLoader>("loader");
		// No error is logged at 0.05 seconds, and one is logged after 0.15 seconds while no sounds
		// loader exists.
		EngineHost.StepSeconds(0.05f);
		Assert.Empty(EngineHost.Logged(LogType.Error));
		EngineHost.StepSeconds(0.1f);
		Assert.Equal(new[] { "SlotsSounds not created" }, EngineHost.Logged(LogType.Error));
		Add<SlotsSoundsLoader>("sounds");
		// With a sounds loader up, the second loader adds no error, leaving the single earlier
		// one.
		Add<SlotsLoader>("loader 2");
		EngineHost.StepSeconds(0.2f);
		Assert.Single(EngineHost.Logged(LogType.Error));
	}
}
