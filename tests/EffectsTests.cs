/*
 * Drives small visual-effect components directly, using hand-built game objects and fields set
 * through EngineHost. Each test checks which objects end up active, which particles or animations
 * play, and which notifications or logs are sent. Frames or seconds are stepped only where timing
 * matters.
 */
using UnityEngine;
using Xunit;

public class EffectsTests : SceneTest
{
	[Fact]
	public void DisablingClearsEveryParticleSystemFoundAtStart()
	{
		var root = Make("fx");
		var top = root.AddComponent<ParticleSystem>();
		var below = Make("child", Make("mid", root)).AddComponent<ParticleSystem>();
		root.AddComponent<OnDisableDestroyParticles>();
		// The step runs Start, where the systems are collected, before any particles exist; the
		// system two levels below the root is cleared as well.
		EngineHost.Step();
		top.Emit(4);
		below.Emit(4);

		root.SetActive(false);
		Assert.Equal(0, top.particleCount);
		Assert.Equal(0, below.particleCount);
	}

	[Fact]
	public void CoinHighlightPlaysTheTaggedParticleOrWarns()
	{
		var missing = Make("coins").AddComponent<PlayCoinHighlight>();
		missing.Play();
		Assert.Contains("CoinDestinationParticle object not found, no object with tag?", EngineHost.Logged(LogType.Warning));
		// With no tagged object, both a warning and a plain log are written.
		Assert.Contains("ain't no particle", EngineHost.Logged(LogType.Log));

		var target = Make("destination");
		target.tag = "CoinDestinationParticle";
		var particle = target.AddComponent<ParticleSystem>();
		Make("coins").AddComponent<PlayCoinHighlight>().Play();
		Assert.True(particle.isPlaying);
	}

	/// <summary>
	/// These are one-second clips whose wrap mode makes them loop (idle, travelingEveryFive) or
	/// play once (allOff).
	/// </summary>
	static AnimationClip Clip(WrapMode mode) => new AnimationClip { length = 1f, wrapMode = mode };

	[Fact]
	public void LightAnimationsPlayTheirClipsAndTheWatchdogRestartsAStuckOne()
	{
		var go = Make("lights", active: false);
		var anim = go.AddComponent<Animation>();
		anim.clip = Clip(WrapMode.Loop);
		anim.AddClip(anim.clip, "idle");
		anim.AddClip(Clip(WrapMode.Once), "allOff");
		anim.AddClip(Clip(WrapMode.Loop), "travelingEveryFive");
		var lights = go.AddComponent<LightEffectsAnim>();
		go.AddComponent<LightEffectSelfPlayer>().lightEffects = lights;
		go.SetActive(true);
		EngineHost.Step();
		Assert.True(anim.IsPlaying("idle"));

		lights.PlaySpinAnimation();
		Assert.True(anim.IsPlaying("travelingEveryFive"));
		Assert.Equal(1f, anim["travelingEveryFive"].speed);
		lights.ChangeState(LightEffects.STATE.REWARD);
		Assert.True(anim.IsPlaying("allOff"));
		lights.ChangeState(LightEffects.STATE.ACTION);
		// ACTION returns to the spin animation within twenty frames.
		EngineHost.Step(20);
		Assert.True(anim.IsPlaying("travelingEveryFive"));

		// A zero speed leaves the clip stuck, and within twenty frames the watchdog replaces it
		// with idle.
		anim["travelingEveryFive"].speed = 0f;
		EngineHost.Step(20);
		Assert.True(anim.IsPlaying("idle"));

		go.GetComponent<LightEffectSelfPlayer>().enabled = false;
		Assert.True(anim.IsPlaying("allOff"));
	}

	[Fact]
	public void FreeSpinEffectsShowReplayAndHide()
	{
		GameObject root = null, group = null;
		var plain = Load(() =>
		{
			var e = Make("benhur").AddComponent<BenHurFreeSpinEffect>();
			EngineHost.SetField(e, "effectRoot", root = Make("root", active: false));
			EngineHost.SetField(e, "animGroup", group = Make("group", active: false));
			return e;
		});
		var recorder = NotificationRecorder.Listen("ShowRespinCounter");
		plain.ShowEffect();
		Assert.True(root.activeSelf && group.activeSelf);

		plain.DisableAnimGroup();
		Assert.Equal(new[] { "ShowRespinCounter" }, recorder.Names);
		// The group is still active half a second after DisableAnimGroup and is inactive by 0.7
		// seconds.
		EngineHost.StepSeconds(0.5f);
		Assert.True(group.activeSelf);
		EngineHost.StepSeconds(0.2f);
		Assert.False(group.activeSelf);
		plain.ShowEffect();
		// This effect doesn't reactivate a group that was switched off, unlike the replayable one
		// below.
		Assert.False(group.activeSelf);
		plain.HideEffect();
		// Hiding turns the root off but leaves the group active for the next show.
		Assert.False(root.activeSelf);
		Assert.True(group.activeSelf);

		var replayable = Make("stars").AddComponent<WildSuperStarsFreeSpinEffect>();
		EngineHost.SetField(replayable, "effectRoot", root);
		EngineHost.SetField(replayable, "animGroup", group);
		EngineHost.SetField(replayable, "replayableAnimation", true);
		replayable.ShowEffect();
		// With replayableAnimation set, a second ShowEffect brings back the group that was
		// switched off here.
		group.SetActive(false);
		replayable.ShowEffect();
		Assert.True(group.activeSelf);
	}

	[Fact]
	public void WildRespinPopupShowsAgainAndHides()
	{
		var popup = Make("popup").AddComponent<WildReSpinPopup>();
		var root = Make("root", active: false);
		var group = Make("group", root);
		EngineHost.SetField(popup, "effectRoot", root);
		EngineHost.SetField(popup, "animGroup", group);
		popup.ShowEffect();
		Assert.True(root.activeSelf);
		group.SetActive(false);
		// The popup reactivates its group both on a repeat show and on hide.
		popup.ShowEffect();
		Assert.True(group.activeSelf);
		group.SetActive(false);
		popup.HideEffect();
		Assert.False(root.activeSelf);
		Assert.True(group.activeSelf);
	}

	[Fact]
	public void WildStreakBannerHidesAndRestoresTheBetControls()
	{
		var recorder = NotificationRecorder.Listen("OnHideBetControls", "OnShowBetControls");
		var banner = Make("banner", active: false).AddComponent<WildStreakMessage>();
		banner.Show();
		Assert.True(banner.gameObject.activeSelf);
		banner.Hide();
		Assert.False(banner.gameObject.activeSelf);
		// Show sends the hide notification and Hide sends the show notification, in that order.
		Assert.Equal(new[] { "OnHideBetControls", "OnShowBetControls" }, recorder.Names);
	}

	[Fact]
	public void SupernovaGroupStatesLabelAndWinEffects()
	{
		var group = Make("group").AddComponent<SupernovaMultiplierGroup>();
		var effects = new[] { Make("fwoosh"), Make("bg") };
		var add = Make("add");
		var fade = Make("fade", active: false);
		var label = Make("count").AddComponent<UILabel>();
		var win = Make("win").AddComponent<TweenAlpha>();
		EngineHost.SetField(group, "activeEffect", effects);
		EngineHost.SetField(group, "addEffect", add);
		EngineHost.SetField(group, "fade", fade);
		EngineHost.SetField(group, "countLabel", label);
		EngineHost.SetField(group, "winEffects", new[] { win });

		// Reset turns the fade on, turns add and the first active effect off, and shows 0.
		group.Reset();
		Assert.True(fade.activeSelf);
		Assert.False(add.activeSelf || effects[0].activeSelf);
		Assert.Equal("0", label.text);

		group.SetState(SupernovaMultiplierGroup.STATE.IDLE);
		Assert.True(add.activeSelf);
		Assert.False(fade.activeSelf || effects[1].activeSelf);
		group.SetState(SupernovaMultiplierGroup.STATE.RUNNING);
		Assert.True(effects[0].activeSelf && effects[1].activeSelf);
		effects[0].SetActive(false);
		// A repeat RUNNING doesn't turn the effects back on, so setting the same state again is
		// not treated as a fresh entry.
		group.SetState(SupernovaMultiplierGroup.STATE.RUNNING);
		Assert.False(effects[0].activeSelf);

		group.SetLabel(7);
		Assert.Equal("7", label.text);
		// Ten frames pass before the win effect plays. The tween is then expected to be enabled
		// with a positive amountPerDelta.
		EngineHost.Step(10);
		group.PlayWinEffect();
		Assert.True(win.enabled && win.amountPerDelta > 0);
	}
}
