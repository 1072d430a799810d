/*
 * Scene tests that drive the tween helper components through EngineHost. Each test builds game
 * objects with UITweener components, then steps frames, toggles activity, loads a level or emits
 * particles. It then asserts on whether each tween is enabled, which way it runs, and the values
 * written to transforms, panels and sprites. The shared Tween helper gives each tweener a short
 * duration, so stepping ten frames is expected to run it to its end.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TweenHelpersTests : SceneTest
{
	/// <summary>
	/// Adds a tweener of type T with the given group and delay. The 0.1-second duration is what
	/// lets EngineHost.Step(10) finish a tween before the asserts run.
	/// </summary>
	static T Tween<T>(GameObject go, int group = 0, float delay = 0f) where T : UITweener
	{
		var t = go.AddComponent<T>();
		t.tweenGroup = group;
		t.delay = delay;
		t.duration = 0.1f;
		return t;
	}

	[Fact]
	public void OnDisableResetTweensRewindsAndReenablesEveryTweenerBelow()
	{
		var root = Make("root");
		var move = Tween<TweenPosition>(Make("child", root));
		move.to = new Vector3(10, 0, 0);
		var reset = root.AddComponent<OnDisableResetTweens>();
		// Once finished, the tween is disabled and rests at its to value, which is the state the
		// reset has to undo.
		EngineHost.Step(10);
		Assert.False(move.enabled);
		Assert.Equal(move.to, move.transform.localPosition);

		// Deactivating the root triggers the reset. The tween sits one level below the root, yet
		// it is still rewound to zero and enabled again.
		root.SetActive(false);
		Assert.True(move.enabled);
		Assert.Equal(Vector3.zero, move.transform.localPosition);

		root.SetActive(true);
		EngineHost.Step(10);
		// The tween has just played to its end again, so ResetAndPlay is expected to rewind it and
		// restart it rather than leave it finished.
		reset.ResetAndPlay();
		Assert.True(move.enabled);
		Assert.Equal(Vector3.zero, move.transform.localPosition);
	}

	[Fact]
	public void AdvancedResetForcesDirectionClearsCallbacksAndSkipsIgnoredGroups()
	{
		var root = Make("root");
		var main = Tween<TweenPosition>(root);
		main.to = new Vector3(5, 0, 0);
		main.eventReceiver = root;
		main.callWhenFinished = "Done";
		// Group 5 is in ignoreTheseTweenGroups, so this tweener must keep its disabled state and
		// its event receiver.
		var ignored = Tween<TweenScale>(root, group: 5);
		ignored.eventReceiver = root;
		// Group 2 matches ignoreEnableTweenGroup, and the asserts expect it to stay disabled after
		// the reset.
		var closing = Tween<TweenAlpha>(root, group: 2);
		// This tweener sits on a child object, so whether it is reset depends on doRecursively.
		var below = Tween<TweenColor>(Make("child", root));
		var reset = root.AddComponent<OnDisableResetTweensAdvanced>();
		reset.resetTo = OnDisableResetTweensAdvanced.DIRECTION.REVERSE;
		reset.clearCallWhenFinished = true;
		reset.ignoreTheseTweenGroups = new List<int> { 5 };
		reset.ignoreEnableTweenGroup = 2;
		reset.doRecursively = false;
		EngineHost.Step(10);

		// With REVERSE, the main tween should run backwards (negative amountPerDelta) starting
		// from its to value. With clearCallWhenFinished set, its receiver becomes null and its
		// callback name becomes empty.
		root.SetActive(false);
		Assert.True(main.amountPerDelta < 0 && main.enabled);
		Assert.Equal(main.to, root.transform.localPosition);
		Assert.Null(main.eventReceiver);
		Assert.Equal("", main.callWhenFinished);
		Assert.False(ignored.enabled);
		Assert.Equal(root, ignored.eventReceiver);
		Assert.False(closing.enabled);
		Assert.False(below.enabled);

		// Turning recursion on and cycling the root once more makes the reset reach the child
		// tweener.
		reset.doRecursively = true;
		root.SetActive(true);
		root.SetActive(false);
		Assert.True(below.enabled);
	}

	[Fact]
	public void PrewarmSetsTheFromValuesOfDelayedTweensOnly()
	{
		// The asserts read values right after Load with no stepped frame, so the start values can
		// only come from the prewarm at awake.
		var reset = Load(() =>
		{
			var root = Make("root");
			var moved = Tween<TweenPosition>(Make("delayed", root), delay: 1f);
			moved.from = new Vector3(1, 2, 3);
			moved.to = new Vector3(9, 9, 9);
			var scaled = Tween<TweenScale>(Make("scaled", root), delay: 1f);
			scaled.from = new Vector3(2, 2, 2);
			var faded = Make("faded", root);
			faded.AddComponent<UIPanel>();
			var alpha = Tween<TweenAlpha>(faded, delay: 1f);
			alpha.from = 0.25f;
			var tinted = Make("tinted", root);
			tinted.AddComponent<UISprite>();
			Tween<TweenColor>(tinted, delay: 1f).from = Color.red;
			// This tween has no delay, so prewarm skips it, and it is expected at its to value
			// (4,4,4).
			var now = Tween<TweenPosition>(Make("undelayed", root));
			now.to = new Vector3(4, 4, 4);
			var r = root.AddComponent<OnDisableResetTweensAdvanced>();
			r.resetTo = OnDisableResetTweensAdvanced.DIRECTION.REVERSE;
			r.prewarmStartValues = true;
			r.prewarmAtAwake = true;
			r.ignoreTheseTweenGroups = new List<int>();
			return r;
		});
		Transform root = reset.transform;
		Assert.Equal(new Vector3(1, 2, 3), root.Find("delayed").localPosition);
		Assert.Equal(new Vector3(2, 2, 2), root.Find("scaled").localScale);
		Assert.Equal(0.25f, root.Find("faded").GetComponent<UIPanel>().alpha);
		Assert.Equal(Color.red, root.Find("tinted").GetComponent<UISprite>().color);
		Assert.Equal(new Vector3(4, 4, 4), root.Find("undelayed").localPosition);
	}

	[Fact]
	public void ALevelLoadThroughTheWrapperPlaysTheTweenersAsTheFlagsSay()
	{
		var go = Make("fader");
		var fade = go.AddComponent<TweenAlpha>();
		fade.enabled = false;
		go.AddComponent<PlayTweenOnLevelLoadingSoon>();
		EngineHost.Step();

		// A main-menu load leaves the disabled fade alone, while the Vampire load plays it
		// forward.
		SLCWrapper.LoadLevel("Generic_MainMenu");
		Assert.False(fade.enabled);
		SLCWrapper.LoadLevel("Vampire");
		Assert.True(fade.enabled && fade.amountPerDelta > 0);
	}

	[Fact]
	public void ParticleCollisionRestartsTheTweenWhenLiveParticlesDrop()
	{
		var go = Make("sparks");
		var particles = go.AddComponent<ParticleSystem>();
		var collision = go.AddComponent<ParticleCollision>();
		var pop = go.AddComponent<TweenScale>();
		pop.duration = 0.1f;
		collision.playTween = pop;
		// Two particles live 0.5 s and three live 5 s. After half a second the live count drops
		// from five to three, and that drop should restart the tween.
		particles.startLifetime = 0.5f;
		particles.Emit(2);
		particles.startLifetime = 5f;
		particles.Emit(3);
		EngineHost.Step(10);
		Assert.False(pop.enabled);

		// A five-second duration keeps the restarted tween enabled long enough to be seen.
		pop.duration = 5f;
		EngineHost.StepSeconds(0.5f);
		Assert.True(pop.enabled);

		// With no tween set, a later drop in live particles should log an error that names the
		// object.
		collision.playTween = null;
		particles.startLifetime = 0.1f;
		particles.Emit(1);
		EngineHost.StepSeconds(0.5f);
		Assert.Contains("sparks's playTween is null! ", EngineHost.Logged(LogType.Error));
	}
}
