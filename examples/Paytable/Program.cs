// The example host: it does the part the Unity player does for the paytable page. It reads a machine
// (type, paytable order, payouts) from the JSON file named on the command line, builds the page's
// objects as the scene and its row prefab hold them, runs frames and prints each row of the page.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Text.RegularExpressions;
using UnityEngine;

class Program
{
	class MachineFile
	{
		public string type;
		public string[] paytableOrder;
		public Dictionary<string, int[]> payouts;
		public List<string> lineSymbols = new List<string>();
		public List<int> jackpotPayouts = new List<int>();
	}

	static T Child<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	/// <summary>A label's lines without NGUI colour codes, comma separated.</summary>
	static string Plain(Transform row, string label)
	{
		string text = row.Find(label).GetComponent<UILabel>().text;
		return Regex.Replace(text, @"\[([0-9a-fA-F]{6}|-)\]", "").Replace("\n", ", ");
	}

	static int Main(string[] args)
	{
		if (args.Length != 1)
		{
			Console.Error.WriteLine("usage: Paytable <machine.json>");
			return 2;
		}
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		MachineFile file = JsonSerializer.Deserialize<MachineFile>(File.ReadAllText(args[0]), new JsonSerializerOptions { IncludeFields = true });
		SlotMachine.MachineType type = Enum.Parse<SlotMachine.MachineType>(file.type);

		// What the slot engine holds once the level's machine is loaded.
		SlotMachine machine = type == SlotMachine.MachineType.BlazingFactory ? new BlazingFactorySlotMachine() : new SlotMachine();
		machine.type = type;
		machine.paytableOrder = file.paytableOrder;
		machine.payoutData = file.payouts;
		machine.lineSymbols = file.lineSymbols;
		SlotsEngine.Instance.machine = machine;
		SlotsEngine.Instance.factory = new BlazingFactorySlotMachine { paytableOrder = file.paytableOrder };
		SlotsEngine.Instance.jackpotPayoutData = file.jackpotPayouts;
		LevelManager.CurrentLevel = new LevelManager.Level { machineType = type };

		// The row prefab: a paytable entry with its count and prize labels.
		GameObject row = EngineHost.Prefab("row", go =>
		{
			PaytableSpriteCluster entry = go.AddComponent<PaytableSpriteCluster>();
			EngineHost.SetField(entry, "count", Child<UILabel>(go, "count"));
			EngineHost.SetField(entry, "prize", Child<UILabel>(go, "prize"));
			EngineHost.SetField(entry, "initalizeOnStart", false);
		});
		PaytableDisplayPage page = null;
		EngineHost.LoadScene(() =>
		{
			page = new GameObject("paytable page").AddComponent<PaytableDisplayPage>();
			foreach (string style in new[] { "video", "classic" })
			{
				EngineHost.SetField(page, style + "StylePrefab", row.GetComponent<PaytableSprite>());
				EngineHost.SetField(page, style + "Grid", Child<UIGrid>(page.gameObject, style + " grid"));
			}
		});
		EngineHost.Step(2);

		Console.WriteLine(type + " paytable");
		foreach (UIGrid grid in page.GetComponentsInChildren<UIGrid>())
		{
			foreach (Transform entry in grid.transform)
			{
				Console.WriteLine("{0}/{1}: counts {2}; prizes {3}", grid.name, entry.name, Plain(entry, "count"), Plain(entry, "prize"));
			}
		}
		return EngineHost.Logged(LogType.Exception).Count == 0 ? 0 : 1;
	}
}
