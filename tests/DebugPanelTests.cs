/*
 * Checks, for three scene and machine setups, that building the QA panel lays out its sections in
 * a fixed order, adds per-reel and per-machine buttons, lists store buttons only for allowed sales
 * and applies the remembered HUD toggles. Each case seeds static state first, then builds and runs
 * 30 frames before asserting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DebugPanelTests : DebugPanelTest
{
	[Theory]
	[InlineData(Game.GameScenes.Lobby, SlotMachine.MachineType.Pits, 0, "Main Menu/Lobby|", true)]
	[InlineData(Game.GameScenes.game, SlotMachine.MachineType.BlazingFactory, 3, "Reel Cheats|", false)]
	[InlineData(Game.GameScenes.game, SlotMachine.MachineType.TheFruit, 5, "Reel Cheats|", true)]
	public void BuildsTheSectionsOfTheSceneAndMachineAndAppliesTheRememberedSettings(Game.GameScenes scene, SlotMachine.MachineType type, int reels, string sceneSection, bool remembered)
	{
		SalesHandler.allowedSales.UnionWith(new[] { SaleType.TimedSale1_Jackpot, SaleType.TimedSale8_2xXP });
		// The pause and FPS flags take the case's value and the memory flag takes its opposite, so
		// each case shows that the three toggles apply independently.
		ScriptedDebugPanel.showFPSPanel = ScriptedDebugPanel.showPauseButton = remembered;
		ScriptedDebugPanel.showMemoryPanel = !remembered;
		App.Player.credits = 1234;

		Build(scene, Machine(type, reels));
		EngineHost.Step(30);

		string blazing = type == SlotMachine.MachineType.BlazingFactory ? "Blazing Factory|" : "";
		Assert.Equal("Plugin Tracker|General|Resets|Player|" + sceneSection + "RNG God|BYOC Tourneys|Game Events|Daily Goals|Achievement Levels|Debug HUDs|Sampling|"
			+ blazing + "Store|Date & Time|Ads|D.Log|Ambassador",
			string.Join("|", panel.tweakPanel.transform.Cast<Transform>().Select(t => t.name.Replace("ScriptedSection_", ""))));
		// One button with this name is expected per reel, so 0, 3 and 5 reels give 0, 3 and 5
		// buttons.
		Assert.Equal(reels, Under(panel.tweakPanel.transform).Count(t => t.name == "ScriptedButton_??"));
		Assert.Equal(type == SlotMachine.MachineType.TheFruit, Button("Make All Fruit Scatter") != null);
		Assert.Equal(new[] { true, true, false, false }, new[] { "5x Jackpot", "2x XP", "50% off Tourney", "2x Club Points" }.Select(s => Button(s, "Store") != null));
		Assert.Equal("1234", Text("playerCredits"));
		Assert.Equal(new[] { remembered, !remembered, remembered }, new[] { content.debugFPSPanel.gameObject, content.debugMemoryPanel.gameObject, content.pauseButton }.Select(g => g.activeSelf));
		Assert.False(panel.tweakPanel.activeSelf);
	}
}
