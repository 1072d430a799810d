/*
 * Checks how a deeplink delegate acts on the static deeplink fields. Only one delegate is kept, a
 * pending scene, reward, perk, window or profile action is applied and then cleared, and a
 * required update is prompted before any reward is given. The constructor resets those statics and
 * the singletons they touch so each test starts with nothing pending. Tests then load a delegate,
 * call SimulateStart to trigger another run, and step time.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DeeplinkTests : SceneTest
{
	public DeeplinkTests()
	{
		DeeplinkComponent.MustUpdate = false;
		DeeplinkComponent.CurrentReward = null;
		DeeplinkComponent.Perk = -1;
		DeeplinkComponent.Monolith = DeeplinkComponent.Scene = DeeplinkComponent.ProfileAction = null;
		ShowSceneManager.LobbyReady = false;
		ShowSceneManager.ShownScenes.Clear();
		AwardController.Instance = new AwardController();
		UpdateAppPrompt.ShownMessage = null;
		UIPlayerProfileHandler.Instance = new UIPlayerProfileHandler();
		Handlers.Reset<TimedSalesHandler>();
	}

	/// <summary>
	/// Loads a scene holding one object with a delegate on it, named link unless a name is passed.
	/// </summary>
	static DeeplinkDelegate Open(string name = "link") => Load(() => Make(name).AddComponent<DeeplinkDelegate>());

	[Fact]
	public void OneDelegateSurvivesAndRunsOncePerDelayKeepingASceneThatCannotShow()
	{
		DeeplinkComponent.Scene = "store";
		var first = Open();
		var second = Open("link2");
		EngineHost.StepSeconds(1f);
		// The second delegate is destroyed within the first second, and the survivor carries the
		// name DeeplinkDelegate.
		Assert.False(second);
		Assert.Equal("DeeplinkDelegate", first.name);
		first.QueryDeeplinkComponent();
		EngineHost.StepSeconds(1f);
		ShowSceneManager.LobbyReady = true;
		EngineHost.StepSeconds(1.5f);
		// Even with the lobby ready, the scene stays pending and unshown until another run is
		// started.
		Assert.Empty(ShowSceneManager.ShownScenes);
		Assert.Equal("store", DeeplinkComponent.Scene);
		DeeplinkDelegate.SimulateStart();
		EngineHost.StepSeconds(1.7f);
		// 1.7 seconds after SimulateStart is not yet enough, but two more frames are; the shown
		// scene is then cleared.
		Assert.Empty(ShowSceneManager.ShownScenes);
		EngineHost.Step(2);
		Assert.Equal(new[] { "store" }, ShowSceneManager.ShownScenes);
		Assert.Null(DeeplinkComponent.Scene);
	}

	[Fact]
	public void ARequiredUpdateIsPromptedFirstAndTheRewardWaitsForTheNextRun()
	{
		PlayerPrefs.SetString("update_prompt", "{\"android_url\":\"market://details\"}");
		DeeplinkComponent.CurrentReward = new Dictionary<string, decimal> { { "credits", 5000m } };
		Open();
		// Passing true while an update prompt is stored shows the update message with its URL, and
		// this run gives no award.
		DeeplinkDelegate.SimulateStart(true);
		EngineHost.StepSeconds(2f);
		Assert.Equal(("update_to_claim_gift", "OK", "market://details"), (UpdateAppPrompt.ShownMessage, UpdateAppPrompt.ShownButton, UpdateAppPrompt.ShownUrl));
		Assert.Empty(AwardController.Instance.Awards);
		DeeplinkDelegate.SimulateStart();
		EngineHost.StepSeconds(2f);
		Assert.Equal(5000m, Assert.Single(AwardController.Instance.Awards)["credits"]);
		Assert.Null(DeeplinkComponent.CurrentReward);
	}

	[Fact]
	public void APerkGrantsItsSaleAndThePerksWindowOpensOnlyWithActiveSales()
	{
		EngineHost.RegisterResource("LimitedTimePerksWindow", EngineHost.Prefab("LimitedTimePerksWindow", g => g.AddComponent<LimitedTimePerksWindow>()));
		DeeplinkComponent.Monolith = "LimitedTimePerksWindow";
		Open();
		EngineHost.StepSeconds(2f);
		// With no active timed sale the window isn't opened, yet the request is still cleared.
		Assert.Null(Object.FindObjectOfType<LimitedTimePerksWindow>());
		Assert.Null(DeeplinkComponent.Monolith);
		DeeplinkComponent.Perk = (int)SaleType.TimedSale8_2xXP;
		DeeplinkComponent.PerkDuration = 3600;
		DeeplinkComponent.Monolith = "LimitedTimePerksWindow";
		DeeplinkComponent.ProfileAction = "wallpost";
		DeeplinkDelegate.SimulateStart();
		EngineHost.StepSeconds(2f);
		Assert.Equal(new[] { SaleType.TimedSale8_2xXP }, DefaultHandler<TimedSalesHandler>.Instance.GetAllActiveTimedSalesForCurrentMode());
		Assert.Equal(-1, DeeplinkComponent.Perk);
		Assert.NotNull(Object.FindObjectOfType<LimitedTimePerksWindow>());
		Assert.Equal(("me", ProfileTab.WallPost), (UIPlayerProfileHandler.Instance.profilePlayerId, UIPlayerProfileHandler.Instance.profileTab));
		Assert.Null(DeeplinkComponent.ProfileAction);
	}
}
