/*
 * Tests the paytable pages. PaytableDisplayPage puts one row per paytable entry into the video or
 * classic grid, naming rows with a two-digit index and the entry. Prefab rows are built through
 * EngineHost.Prefab with their private fields set by reflection, and SlotsTest supplies Machine,
 * Add, Text and Active. Other tests cover the Blazing Factory group rows, the focus page sections
 * and the jackpot tooltip tiers.
 */
using System.Collections.Generic;
using System.Linq;
using LANLERIX;
using UnityEngine;
using Xunit;

public class PaytableTests : SlotsTest
{
	/// <summary>A paytable row prefab: count, prize and "ANY" labels and three symbol sprites.</summary>
	static PaytableSpriteCluster ClusterRow()
	{
		PaytableSpriteCluster row = null;
		// The prefab callback stores the component it builds, so the returned row is the prefab's
		// own PaytableSpriteCluster.
		EngineHost.Prefab("row", go =>
		{
			row = go.AddComponent<PaytableSpriteCluster>();
			EngineHost.SetField(row, "count", Add<UILabel>("count", go));
			EngineHost.SetField(row, "prize", Add<UILabel>("prize", go));
			EngineHost.SetField(row, "anyText", Add<UILabel>("any", go));
			// Three ReelSymbol children give the row symbol sprites for findChildSymbolSprites to
			// collect.
			for (int i = 0; i < 3; i++) Add<ReelSymbol>("s" + i, go);
			EngineHost.SetField(row, "findChildSymbolSprites", true);
			EngineHost.SetField(row, "initalizeOnStart", false);
		});
		return row;
	}

	static PaytableDisplayPage Page(PaytableSprite row, float multiplier = 1f)
	{
		PaytableDisplayPage page = Load(() =>
		{
			PaytableDisplayPage p = Add<PaytableDisplayPage>("page");
			foreach (string style in new[] { "video", "classic" })
			{
				// Both styles get the same row prefab and their own grid, so the machine type
				// alone decides which grid fills.
				EngineHost.SetField(p, style + "StylePrefab", row);
				EngineHost.SetField(p, style + "Grid", Add<UIGrid>(style, p.gameObject));
			}
			EngineHost.SetField(p, "payoutMulti", multiplier);
			return p;
		});
		// Two frames let the page create its rows before the test reads them.
		EngineHost.Step(2);
		return page;
	}

	static List<Transform> Rows(PaytableDisplayPage page, string grid)
	{
		// Lists the named grid's children in sibling order.
		return page.transform.Find(grid).Cast<Transform>().ToList();
	}

	[Fact]
	public void VideoPageListsEachEntryWithCountsAndMultipliedPrizes()
	{
		SlotMachine machine = Machine<SlotMachine>(SlotMachine.MachineType.MeltyReels);
		machine.lineSymbols = new List<string> { "cherry", "seven", "crown" };
		machine.paytableOrder = new[] { "cherry", "bar:seven:ANY", "highest", "jp", "ghost", "bar:seven:crown" };
		// Entry i of a payout row pays for i + 1 matching symbols, so cherry pays 5 for two and 20
		// for three.
		machine.payoutData["cherry"] = new[] { 0, 5, 20 };
		machine.payoutData["seven"] = new[] { 0, 0, 50 };
		machine.payoutData["crown"] = new[] { 1, 0, 0, 100 };
		SlotsEngine.Instance.jackpotPayoutData = new List<int> { 0, 100, 500 };

		PaytableDisplayPage page = Page(ClusterRow(), 2f);
		List<Transform> rows = Rows(page, "video");

		Assert.Empty(Rows(page, "classic"));
		Assert.Equal(new[] { "00_symbol_cherry", "01_symbol_bar:seven:ANY", "02_symbol_highest", "03_symbol_jp", "04_symbol_ghost", "05_symbol_bar:seven:crown" }, rows.Select(r => r.name));
		Assert.Equal("3\n2", Text(rows[0], "count"));
		// With payoutMulti 2, cherry shows 20 × 2 = 40 for three and 5 × 2 = 10 for two. The
		// highest count comes first and zero entries are left out.
		Assert.Equal("[fffc00]40[-]\n[fffc00]10[-]", Text(rows[0], "prize"));
		Assert.False(rows[0].Find("any").GetComponent<UILabel>().enabled);
		Assert.True(rows[1].Find("any").GetComponent<UILabel>().enabled);
		// The ANY row pays seven's three-of-a-kind 50 × 2 = 100 and enables its "any" label.
		Assert.Equal("[fffc00]100[-]", Text(rows[1], "prize"));
		Assert.Equal(new[] { "bar", "seven", "bar" }, rows[1].GetComponentsInChildren<UISprite>().Where(s => s.name[0] == 's').Select(s => s.spriteName));
		// The highest row lists counts 4 and 1, which match the non-zero entries of crown's payout
		// row.
		Assert.Equal("4\n1", Text(rows[2], "count"));
		Assert.Equal("4\n3\n2", Text(rows[3], "count"));
		// The jackpot row shows 500 and 100 without the 2x multiplier.
		Assert.Equal("Jackpot\n[2BE915]500[-]\n[2BE915]100[-]", Text(rows[3], "prize"));
		// An entry with no payout data leaves both labels empty.
		Assert.Equal("", Text(rows[4], "count") + Text(rows[4], "prize"));
		Assert.Equal(new[] { "bar", "seven", "crown" }, rows[5].GetComponentsInChildren<UISprite>().Where(s => s.name[0] == 's').Select(s => s.spriteName));
	}

	[Fact]
	public void BlazingFactoryFillsTheClassicPageFromTheFactoryOrderOneLabelPerRow()
	{
		Machine<BlazingFactorySlotMachine>(SlotMachine.MachineType.BlazingFactory).payoutData["seven"] = new[] { 0, 10, 50 };
		SlotsEngine.Instance.machine.paytableOrder = new[] { "cherry" };
		// The factory's order is used, so the machine's cherry entry gets no row.
		SlotsEngine.Instance.factory = new BlazingFactorySlotMachine { paytableOrder = new[] { "seven", "jp" } };
		SlotsEngine.Instance.jackpotPayoutData = new List<int> { 0, 100 };
		PaytableSpriteGroup prefab = null;
		EngineHost.Prefab("group", go =>
		{
			prefab = go.AddComponent<PaytableSpriteGroup>();
			UIGrid grid = Add<UIGrid>("grid", go);
			EngineHost.SetField(prefab, "grid", grid);
			EngineHost.SetField(prefab, "data", Enumerable.Range(0, 4).Select(i => Add<UILabel>("d" + i, grid.gameObject)).ToArray());
			EngineHost.SetField(prefab, "prizeJackpot", Add<UILabel>("jackpot", go));
			EngineHost.SetField(prefab, "initalizeOnStart", false);
			object order = EngineHost.GetField(prefab, "payoutOrder");
			// Sets payoutOrder to the zero value of whatever enum type the field has.
			EngineHost.SetField(prefab, "payoutOrder", System.Enum.ToObject(order.GetType(), 0));
		});

		List<Transform> rows = Rows(Page(prefab), "classic");

		Assert.Equal(new[] { "00_symbol_seven", "01_symbol_jp" }, rows.Select(r => r.name));
		// Each count goes on its own label, three then four, and the unused labels stay empty.
		Assert.Equal(new[] { "[ffffff]3[-] [2BE915]10[-]", "[ffffff]4[-] [2BE915]50[-]", "", "" }, rows[0].Find("grid").GetComponentsInChildren<UILabel>().Select(l => l.text));
		Assert.Equal(1, rows[0].Find("grid").GetComponent<UIGrid>().maxPerLine);
		Assert.False(rows[0].Find("jackpot").GetComponent<UILabel>().enabled);
		// The jackpot row fills its first two labels and enables the jackpot label.
		Assert.Equal("[ffffff]3[-]", Text(rows[1], "grid/d0"));
		Assert.Equal("[ffffff]2[-] [2BE915]100[-]", Text(rows[1], "grid/d1"));
		Assert.Equal("[fcff00]Jackpot[-]", Text(rows[1], "jackpot"));
		Assert.True(rows[1].Find("jackpot").GetComponent<UILabel>().enabled);
	}

	[Fact]
	public void UnknownSymbolShowsItsNameOnlyOnBlazingFactory()
	{
		Machine<BlazingFactorySlotMachine>(SlotMachine.MachineType.BlazingFactory);
		SlotsEngine.Instance.factory = new BlazingFactorySlotMachine { paytableOrder = new[] { "mystery" } };
		// On Blazing Factory, an unknown symbol shows its own name as the prize.
		Assert.Equal("mystery", Text(Rows(Page(ClusterRow()), "classic")[0], "prize"));

		Machine<SlotMachine>(SlotMachine.MachineType.BlazingSevens).paytableOrder = new[] { "mystery" };
		// On Blazing Sevens, an unknown symbol leaves the prize empty.
		Assert.Equal("", Text(Rows(Page(ClusterRow()), "classic")[0], "prize"));
	}

	[Fact]
	public void FocusPageMakesASectionPerEntryWithDetailsOrPayouts()
	{
		SlotMachine machine = Machine<SlotMachine>();
		machine.payoutData["cherry"] = new[] { 0, 5, 20 };
		machine.paytableFocusPageInfo.Add(new FocusInfo { symbolName = "wild", localizationText = "Substitutes", header = "WILD" });
		// An entry with text shows its detail. One with empty text shows its payouts instead.
		machine.paytableFocusPageInfo.Add(new FocusInfo { symbolName = "cherry", localizationText = "", header = "PAYS" });
		PaytableFocusedItem section = null;
		EngineHost.Prefab("section", go =>
		{
			section = go.AddComponent<PaytableFocusedItem>();
			PaytableSpriteCluster sprite = Add<PaytableSpriteCluster>("payouts", go);
			EngineHost.SetField(sprite, "prize", Add<UILabel>("prize", sprite.gameObject));
			EngineHost.SetField(section, "paytableSprite", sprite);
			EngineHost.SetField(section, "payoutGroup", sprite.gameObject);
			EngineHost.SetField(section, "detailLabel", Add<UILabel>("detail", go));
			EngineHost.SetField(section, "headerLabel", Add<UILabel>("header", go));
		});
		PaytableFocusPage page = Load(() =>
		{
			PaytableFocusPage p = Add<PaytableFocusPage>("focus");
			EngineHost.SetField(p, "grid", Add<UIGrid>("grid", p.gameObject));
			EngineHost.SetField(p, "sectionPrefab", section);
			return p;
		});
		EngineHost.Step();

		Transform[] sections = page.transform.Find("grid").Cast<Transform>().ToArray();
		Assert.Equal(2, sections.Length);
		Assert.True(Active(sections[0], "detail"));
		Assert.False(Active(sections[0], "payouts"));
		Assert.Equal("Substitutes", Text(sections[0], "detail"));
		Assert.Equal("WILD", Text(sections[0], "header"));
		Assert.False(Active(sections[1], "detail"));
		// Cherry's payouts show highest first, 20 then 5, with no multiplier.
		Assert.Equal("[2BE915]20[-]\n[2BE915]5[-]", Text(sections[1], "payouts/prize"));
	}

	[Fact]
	public void JackpotTooltipClickShowsTheTooltipOfTheMachinesJackpotTiers()
	{
		JackpotTooltip tooltip = Add<JackpotTooltip>("jackpot");
		foreach (string tiers in new[] { "2X", "3X", "5X" })
			EngineHost.SetField(tooltip, "Progressive_" + tiers + "_JackpotTooltip", Make(tiers, tooltip.gameObject, false));
		Machine<SlotMachine>(SlotMachine.MachineType.TheFruit);
		Click(tooltip.gameObject);
		// Each machine type shows a single tier. TheFruit shows 5X, and the other two tiers stay
		// hidden.
		Assert.True(Active(tooltip, "5X"));
		Assert.False(Active(tooltip, "3X") || Active(tooltip, "2X"));
		Machine<SlotMachine>(SlotMachine.MachineType.FortunateWheel);
		Click(tooltip.gameObject);
		// FortunateWheel shows the 3X tooltip, and Pits shows 2X.
		Assert.True(Active(tooltip, "3X"));
		Machine<SlotMachine>(SlotMachine.MachineType.Pits);
		Click(tooltip.gameObject);
		Assert.True(Active(tooltip, "2X"));
	}
}
