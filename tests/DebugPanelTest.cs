using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Scene tests of the QA debug panel. The scene holds the top bar's score and the panel's instantiator,
/// which puts the panel prefab in at its Start, as the game does; the panel then generates its content.
/// The statics the panel touches are reset before and after each test.
/// </summary>
public abstract class DebugPanelTest : SceneTest
{
	protected ScriptedDebugPanel panel;
	protected ScriptedDebugPanelContent content;

	/// <summary>Classes whose plain static fields (values, strings, arrays) are put back as the first panel test found them.</summary>
	static readonly Type[] restored =
	{
		typeof(ScriptedDebugPanel), typeof(ScriptedDebugPanelInstantiator), typeof(ScriptedDebugPanelContent), typeof(DateTimeCheat),
		typeof(Game), typeof(Game.DubZilch), typeof(D), typeof(Economy), typeof(SocialManager), typeof(AdsWrapper), typeof(SlotsRNGGod),
		typeof(AllowedDevices), typeof(ScratchCardHandler), typeof(BonusWheelManager), typeof(BonusPerk), typeof(MoreGamesBonusManager),
		typeof(SaleWindowManager), typeof(EventsController), typeof(LoginManager), typeof(AutoPilotBot), typeof(AchievementLevelingManager),
		typeof(QueensFavorManager), typeof(UpdateAppPrompt), typeof(PlatformStore), typeof(pririto.plugins.SharePlugin),
		typeof(ScheduleNotificationManager)
	};
	static readonly List<(FieldInfo field, object value)> initial = restored
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsLiteral && !f.IsInitOnly && (f.FieldType.IsValueType || f.FieldType == typeof(string) || f.FieldType.IsArray))
		.Select(f => (f, f.GetValue(null))).ToList();

	protected DebugPanelTest() { ResetStatics(); }

	public override void Dispose()
	{
		ResetStatics();
		base.Dispose();
	}

	static void ResetStatics()
	{
		foreach (var (field, value) in initial) field.SetValue(null, value);
		ScriptedDebugPanel.Instance = null;
		App.Player = new Player();
		ChallengeTracker.Instance = new ChallengeTracker();
		AdsNonBuyerScore.Instance = new AdsNonBuyerScore();
		SocialManager.NewPlayerGifts = new SocialManager.GiftTimer();
		Handlers.Reset<SalesHandler>();
		Handlers.Reset<TimedSalesHandler>();
		Handlers.Reset<VipHandler>();
		SalesHandler.allowedSales.Clear();
		LogStash.events.Clear();
		VaultEconomy.DebugLogicLogs.Clear();
		SpinWheelPurchaseHandler.specialPurchases.Clear();
		pririto.plugins.LocalNotificationsPlugin.posted.Clear();
	}

	/// <summary>The scene's managers that panel buttons reach without checking for them.</summary>
	static readonly Type[] managers =
	{
		typeof(PluginObserverManager), typeof(OtherWindowsManager), typeof(DailyGoalsManager), typeof(GameEventsManager), typeof(BonusWheelManager),
		typeof(TheVaultController), typeof(SaleWindowManager), typeof(SubscriptionHandler), typeof(ReelsManager)
	};

	/// <summary>
	/// Loads the scene (the lobby, or the game on the machine), with the managers and the optional ones given
	/// (e.g. QueensFavorManager, SocialManager), and runs its first frame, which brings the panel in.
	/// </summary>
	protected void Build(Game.GameScenes scene = Game.GameScenes.Lobby, SlotMachine machine = null, params Type[] optional)
	{
		Game.currentScene = scene;
		if (machine != null) SlotsEngine.Instance.machine = machine;
		EngineHost.LoadScene(() =>
		{
			foreach (var type in managers.Concat(optional)) Make(type.Name).AddComponent(type);
			var score = Make("PlayerScore").AddComponent<PlayerScore>();
			score.creditsLabel = Make("Credits", score.gameObject).AddComponent<UILabel>();
			score.levelLabel = Make("Level", score.gameObject).AddComponent<UILabel>();
			Make("DebugPanel").AddComponent<ScriptedDebugPanelInstantiator>().debugPanelPrefab = EngineHost.Prefab("ScriptedDebugPanel", BuildPanel);
		});
		EngineHost.Step();
		panel = ScriptedDebugPanel.Instance;
		content = panel.content;
	}

	/// <summary>The panel prefab: each inspector object of the content is a hidden child named after its field; the HUDs' parent shows.</summary>
	static void BuildPanel(GameObject root)
	{
		// The content wakes first, before the panel's Awake has generated its labels.
		var content = root.AddComponent<ScriptedDebugPanelContent>();
		var p = root.AddComponent<ScriptedDebugPanel>();
		p.content = content;
		root.AddComponent<DateTimeCheat>();
		p.toggleButton = Make("Toggle", root).AddComponent<NiceButton>();
		p.toggleButton.background = Make("Background", p.toggleButton.gameObject).AddComponent<UISprite>();
		p.toggleButton.label = Make("Label", p.toggleButton.gameObject).AddComponent<UILabel>();
		p.tweakPanel = Make("TweakPanel", root, false);
		p.content.contents = p.tweakPanel.transform;
		p.symbolsAtlas = EngineHost.Prefab("Symbols").AddComponent<UIAtlas>();
		foreach (var f in typeof(ScriptedDebugPanelContent).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		{
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
			var go = Make(f.Name, root, f.Name == "OtherDebugsParent");
			f.SetValue(p.content, f.FieldType == typeof(GameObject) ? go : f.FieldType == typeof(Transform) ? go.transform : go.AddComponent(f.FieldType));
		}
	}

	/// <summary>A machine of the type with the reels; Blazing Factory's reels hold one "seven" and one "bar" each, three sevens paying 50 and two 10.</summary>
	protected static SlotMachine Machine(SlotMachine.MachineType type, int reels)
	{
		SlotMachine machine = type == SlotMachine.MachineType.BlazingFactory ? new BlazingFactorySlotMachine()
			: type == SlotMachine.MachineType.TheFruit ? new TheFruitSlotMachine() : new SlotMachine();
		machine.type = type;
		machine.numberOfReels = reels;
		machine.allSymbols.AddRange(new[] { "seven", "bar", SlotMachine.SYMBOL_XP });
		if (machine is BlazingFactorySlotMachine factory)
		{
			foreach (var name in new[] { "seven", "bar" }) factory.blazingSymbols[name] = new BlazingSymbol { symbol = name };
			for (int i = 0; i < reels; i++)
			{
				var reel = new BlazingFactorySlotMachine.BlazingReel();
				foreach (var symbol in factory.blazingSymbols.Values) reel.inc(symbol);
				factory.blazingReels.Add(reel);
			}
			factory.payoutData["seven"] = new[] { 0, 10, 50 };
		}
		return machine;
	}

	protected static IEnumerable<Transform> Under(Transform t) => t.Cast<Transform>().SelectMany(c => Under(c).Prepend(c));

	/// <summary>The section's object (its title button, then "Contents"), or null.</summary>
	protected Transform Section(string title) => Under(panel.tweakPanel.transform).FirstOrDefault(t => t.name == "ScriptedSection_" + title);

	/// <summary>The nth button with the text, in the section or anywhere on the panel, or null.</summary>
	protected GameObject Button(string text, string section = null, int nth = 0) =>
		Under(section == null ? panel.tweakPanel.transform : Section(section)).Where(t => t.name == "ScriptedButton_" + text).Select(t => t.gameObject).ElementAtOrDefault(nth);

	/// <summary>Clicks the button as QA does, opening the tweak panel first when it is hidden.</summary>
	protected void Press(string text, string section = null, int nth = 0)
	{
		if (!panel.tweakPanel.activeSelf) Click(panel.toggleButton.gameObject);
		Click(Button(text, section, nth));
	}

	/// <summary>The floating HUD of that name (under the content's OtherDebugsParent); its label shows its lines.</summary>
	protected ScriptedFloatingHud Hud(string name) => content.OtherDebugsParent.Find("ScriptedHud_" + name).GetComponent<ScriptedFloatingHud>();

	/// <summary>The text of the content's label field, e.g. "playerCredits".</summary>
	protected string Text(string labelField) => ((ScriptedLabel)EngineHost.GetField(content, labelField)).Label.text;
}
