/*
 * Tests lobby scripts: the machine slider, the more-games counter, the experience bar, the main
 * menu loader, NiceWindow and the power spin button. Each test builds its objects inside Load,
 * often through Wire, and then drives frames or calls methods and reads the UI state. Dispose puts
 * back the statics these tests change before the base class tears down, so later tests see
 * defaults.
 */
using System.Linq;
using GameColorTheme;
using UnityEngine;
using Xunit;

public class LobbyTests : LobbyTest
{
	public override void Dispose()
	{
		// Clears the installed-app counts and the refresh hook that MoreGamesBonusManager keeps
		// between displays.
		MoreGamesBonusManager.gamesOffered = MoreGamesBonusManager.gamesInstalled = 0;
		MoreGamesBonusManager.refreshRatio = null;
		MainSceneLoaderWindow.hasLoadedMainMenuOnce = LoadingDialogPlugin.showingOnlyLoadAnim = false;
		// The loader test adds a "Lobby" entry here, and the loader is expected to empty the
		// dictionary.
		StaticSceneLoadProgress.initComponents.Clear();
		base.Dispose();
	}

	[Fact]
	public void MachineSliderSizesItsPanelAndSlidesThreeVisibleMachines()
	{
		// With UIRoot at a fixed 768 height, a 2048x1536 screen is 768/1536 = 0.5 scale, so 2048 ×
		// 0.5 = 1024 units wide. That is the clip width asserted after the refresh.
		EngineHost.SetScreenSize(2048, 1536);
		Heard heard = Heard.Listen("OnMachineButtonSliderControllerReady");
		MachineButtonSliderController slider = Load(() =>
		{
			GameObject ui = Make("UI Root");
			UIRoot uiRoot = ui.AddComponent<UIRoot>();
			uiRoot.scalingStyle = UIRoot.Scaling.FixedSize;
			uiRoot.manualHeight = 768;
			Make("Camera", ui).AddComponent<Camera>();
			GameObject panel = Make("Panel", ui);
			panel.AddComponent<UIPanel>().clipRange = new Vector4(0f, 0f, 600f, 300f);
			GameObject grid = Make("Grid", panel);
			// Six machine children give the slider more machines than fit in one view.
			for (int i = 0; i < 6; i++) Make("m" + i, grid);
			Make("Features").AddComponent<HighRollerManager>().buttonPrefab = EngineHost.Prefab("HighRollerButton");
			var c = panel.AddComponent<MachineButtonSliderController>();
			c.gridObject = grid.AddComponent<UIGrid>();
			c.draggablePanel = panel.AddComponent<UIDraggablePanel>();
			c.centerOnTargetComp = panel.AddComponent<UICenterOnTarget>();
			return c;
		});
		Transform grid = slider.gridObject.transform;
		UIPanel clip = slider.GetComponent<UIPanel>();
		// The grid stays inactive until RefreshSlider runs.
		Assert.False(grid.gameObject.activeSelf);

		slider.RefreshSlider();
		// RefreshSlider needs a short stretch of time before it posts its ready notification and
		// widens the clip.
		EngineHost.StepSeconds(0.2f);
		Assert.Equal(new[] { "OnMachineButtonSliderControllerReady" }, heard.names);
		Assert.Equal(new Vector4(0f, 0f, 1024f, 300f), clip.clipRange);
		slider.SlideRight();
		// A right slide moves the panel 600 left and shifts the clip 600 right, so the visible
		// region follows the move.
		Assert.Equal((-600f, 600f), (slider.transform.localPosition.x, clip.clipRange.x));
		slider.SlideRight();
		// The second slide stops at 800 instead of 1200.
		Assert.Equal(800f, clip.clipRange.x);
		grid.GetChild(1).gameObject.SetActive(false);
		slider.SlideLeft();
		// With machine 1 hidden, one slide left returns the clip to 0.
		Assert.Equal(0f, clip.clipRange.x);
		slider.centerOnMachine(grid.GetChild(2).gameObject);
		Assert.Equal(400f, clip.clipRange.x);
		slider.setToLeftmostMachine();
		// Going to the leftmost machine resets both offsets and keeps the 1024 width.
		Assert.Equal((0f, 0f, 1024f), (slider.transform.localPosition.x, clip.clipRange.x, clip.clipRange.z));

		slider.HandleMachinesPopulated();
		// The high-roller button is appended as a seventh grid child, a clone of the prefab given
		// to HighRollerManager.
		Assert.Equal("HighRollerButton(Clone)", grid.GetChild(6).name);
	}

	[Fact]
	public void MoreGamesShowsTheInstalledRatioOnlyWhenPromoted()
	{
		// Each display is built fresh, because the tests compare what a display chooses when it
		// starts with and without installed-app data.
		MoreGamesDisplay Build() => Load(() =>
		{
			GameObject go = Make("MoreGames");
			MoreGamesDisplay d = Wire<MoreGamesDisplay>(go);
			EngineHost.SetField(d, "withCounter", Make("withCounter", go));
			EngineHost.SetField(d, "noCounter", Make("noCounter", go, false));
			return d;
		});
		MoreGamesDisplay plain = Build();
		Assert.Equal((false, true), (plain.transform.Find("withCounter").gameObject.activeSelf, plain.transform.Find("noCounter").gameObject.activeSelf));

		// Two of five installed apps switch a newly built display to the counter layout.
		MoreGamesBonusManager.OnInstalledAppsResponse(2, 5);
		MoreGamesDisplay counter = Build();
		Assert.Equal((true, false), (counter.transform.Find("withCounter").gameObject.activeSelf, counter.transform.Find("noCounter").gameObject.activeSelf));
		Assert.Equal("2/5", counter.gameCount.text);
		// An already open display updates its label when a new response arrives.
		MoreGamesBonusManager.OnInstalledAppsResponse(3, 5);
		Assert.Equal("3/5", counter.gameCount.text);
		Object.DestroyImmediate(counter.gameObject);
		MoreGamesBonusManager.OnInstalledAppsResponse(4, 5);
		// A destroyed display no longer updates, and the response call still completes.
		Assert.Equal("3/5", counter.gameCount.text);
	}

	[Fact]
	public void ExperienceBarBurstsOnArrivalAndTakesTheNoSocialLayout()
	{
		PlayerExperienceBar Build() => Load(() =>
		{
			PlayerExperienceBar b = Wire<PlayerExperienceBar>(Make("Bar"));
			// The first layout is active and the second inactive at build, so the assertions show
			// which one the bar chose.
			b.sliderMod.layouts = new[] { Make("donateOff_giftOn", null, false), Make("donateOn_giftOff") };
			return b;
		});
		PlayerExperienceBar bar = Build();
		// One frame passes before the notification is posted.
		EngineHost.Step();
		NotificationCenter.DefaultCenter.PostNotification(null, "OnDestinationReachedEXP");

		Assert.True(bar.expBurst.isPlaying);
		Assert.Equal(new[] { true, false }, bar.sliderMod.layouts.Select(l => l.activeSelf));
		// With a SocialManager in the scene, a newly built bar switches to the donateOn_giftOff
		// layout.
		Make("Social").AddComponent<SocialManager>();
		PlayerExperienceBar social = Build();
		EngineHost.Step();
		Assert.Equal(new[] { false, true }, social.sliderMod.layouts.Select(l => l.activeSelf));
	}

	[Fact]
	public void MainMenuLoadsAdditivelyWhileTheSliderFollowsTheProgress()
	{
		EngineHost.RegisterLevel("Generic_MainMenu", () => Make("MainMenu"), 24);
		// While the "Lobby" entry is false, the loader holds the slider short of complete.
		StaticSceneLoadProgress.initComponents["Lobby"] = false;
		Heard heard = Heard.Listen("OnLobbyLoadingComplete");
		UISlider slider = null;
		UILabel label = null;
		MainSceneLoaderWindow window = Load(() =>
		{
			GameObject go = Make("Loader");
			MainSceneLoaderWindow w = go.AddComponent<MainSceneLoaderWindow>();
			EngineHost.SetField(w, "tweenSlider", Make("Slider", go).AddComponent<TweenSlider>());
			EngineHost.SetField(w, "slider", slider = go.GetComponentInChildren<UISlider>());
			EngineHost.SetField(w, "label", label = Make("Label", go).AddComponent<UILabel>());
			return w;
		});

		EngineHost.StepSeconds(2f);
		Assert.True(LoadingDialogPlugin.showingOnlyLoadAnim);
		Assert.NotNull(GameObject.Find("MainMenu"));
		// After two seconds the menu level is loaded additively and the slider sits between 0.5
		// and 0.99.
		Assert.InRange(slider.sliderValue, 0.5f, 0.99f);
		// The label shows the slider value as a whole percent using the "###" format.
		Assert.Equal((slider.sliderValue * 100f).ToString("###") + "%", label.text);
		Assert.True(window.gameObject.activeSelf);

		// Marking the lobby ready lets the slider reach 1. The loader then posts
		// OnLobbyLoadingComplete, hides its window, empties initComponents and sets
		// hasLoadedMainMenuOnce.
		StaticSceneLoadProgress.initComponents["Lobby"] = true;
		EngineHost.StepSeconds(3f);
		Assert.Equal(1f, slider.sliderValue);
		Assert.Equal(new[] { "OnLobbyLoadingComplete" }, heard.names);
		Assert.False(window.gameObject.activeSelf);
		Assert.Empty(StaticSceneLoadProgress.initComponents);
		Assert.True(MainSceneLoaderWindow.hasLoadedMainMenuOnce);
	}

	[Fact]
	public void NiceWindowFindsOrMakesItsBackgroundAndTakesTheTheme()
	{
		// "Made" has no Background child, so it must create one. "Found" already has one with a
		// set position and scale.
		NiceWindow made = null, found = null;
		Load(() =>
		{
			made = Make("Made").AddComponent<NiceWindow>();
			made.labelApplyColorTheme = Make("Label", made.gameObject).AddComponent<UILabel>().gameObject.AddComponent<ColorThemeApplier>();
			made.overlay = Make("Overlay", made.gameObject).AddComponent<UISprite>();
			found = Make("Found").AddComponent<NiceWindow>();
			GameObject bg = Make("Background", found.gameObject);
			bg.transform.localPosition = new Vector3(10f, 5f, 0f);
			bg.transform.localScale = new Vector3(300f, 200f, 1f);
			found.backgroundApplyColorTheme = bg.AddComponent<UISprite>().gameObject.AddComponent<ColorThemeApplier>();
			return 0;
		});
		EngineHost.Step();

		// The created background is 500x400 at depth 3. The collider is the same size, with centre
		// z 2.
		Assert.Equal((new Vector3(500f, 400f, 1f), 3), (made.background.transform.localScale, made.background.depth));
		Assert.Same(made.transform, made.background.transform.parent);
		Assert.Equal((new Vector3(0f, 0f, 2f), new Vector3(500f, 400f, 0f)), (made.GetComponent<BoxCollider>().center, made.GetComponent<BoxCollider>().size));
		Assert.Equal(GameColorThemeSettings.Window, made.labelApplyColorTheme.GetComponent<UILabel>().color);
		Assert.Equal(GameColorThemeSettings.WindowBevelOverlay, made.overlay.color);
		Assert.Same(found.backgroundApplyColorTheme.GetComponent<UISprite>(), found.background);
		Assert.Equal(GameColorThemeSettings.WindowGradientTop, found.background.color);
		// The found background keeps its own sprite, and the collider centre takes its 10,5 offset
		// with z 2.
		Assert.Equal(new Vector3(10f, 5f, 2f), found.GetComponent<BoxCollider>().center);
	}

	[Fact]
	public void PowerSpinButtonAsksForAPurchaseOnlyWithoutItems()
	{
		PowerSpinItemButton button = Load(() =>
		{
			GameObject go = Make("PowerSpin");
			go.AddComponent<UIButtonLog>();
			return Wire<PowerSpinItemButton>(go);
		});

		// With zero items and a 0.99 price, a click shows "$0.99", marks a purchase as needed,
		// shows the price root and plays no particles.
		button.Setup(0, 0.99f);
		Click(button.gameObject);
		Assert.Equal(("$0.99", true, true), (button.priceLabel.text, button.purchaseNeeded, button.priceRoot.gameObject.activeSelf));
		Assert.False(button.particleEffect.isPlaying);

		// With three items the button is free, and a click plays the particle effect.
		button.Setup(3, 0f);
		Click(button.gameObject);
		Assert.Equal(("free!", false), (button.priceLabel.text, button.purchaseNeeded));
		Assert.True(button.particleEffect.isPlaying);
		button.Setup(2, 1.5f);
		// Once items are held, a later Setup with a price still shows "free!".
		Assert.Equal("free!", button.priceLabel.text);
	}
}
