using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Blazing Factory machine; its paytable and focus page come from the factory (SlotsEngine.factory).
/// Each reel's strip is made from how many of each symbol the reel holds, and the return to player is
/// worked out over every stop of the strips, on one line counted from the left reel.
/// </summary>
public class BlazingFactorySlotMachine : SlotMachine
{
	/// <summary>The factory's modes; none is named in the code that uses it.</summary>
	public enum FactoryMode
	{
	}

	/// <summary>A reel: how many of each symbol it holds, and the strip made from those counts.</summary>
	public class BlazingReel
	{
		readonly Dictionary<BlazingSymbol, int> counts = new Dictionary<BlazingSymbol, int>();
		public List<string> strip = new List<string>();

		public int count(BlazingSymbol symbol)
		{
			int n;
			return counts.TryGetValue(symbol, out n) ? n : 0;
		}

		public void inc(BlazingSymbol symbol)
		{
			counts[symbol] = count(symbol) + 1;
		}

		/// <summary>Takes one away, down to none.</summary>
		public void dec(BlazingSymbol symbol)
		{
			counts[symbol] = Math.Max(count(symbol) - 1, 0);
		}
	}

	/// <summary>The symbols by name.</summary>
	public Dictionary<string, BlazingSymbol> blazingSymbols = new Dictionary<string, BlazingSymbol>();
	/// <summary>The reels, left to right.</summary>
	public List<BlazingReel> blazingReels = new List<BlazingReel>();

	/// <summary>Of the last CalcAndPrintRTP: the stops of all strips together, those that pay, and what they pay in bets.</summary>
	public long totalCycle;
	public long totalHitCycle;
	public long totalRTP;

	public void regenerateReels()
	{
		foreach (BlazingReel reel in blazingReels)
		{
			reel.strip.Clear();
			foreach (BlazingSymbol symbol in blazingSymbols.Values)
			{
				for (int i = 0; i < reel.count(symbol); i++)
				{
					reel.strip.Add(symbol.symbol);
				}
			}
		}
	}

	/// <summary>
	/// Works the figures out from the strips: a stop pays the symbol's payoutData for its run from the left
	/// reel, the last payout for a full line (e.g. {0, 10, 50} on three reels: two sevens then another
	/// symbol pay 10). Printed, each symbol's share and the totals go to the log (the PARS sheet).
	/// </summary>
	public void CalcAndPrintRTP(bool print)
	{
		int reels = blazingReels.Count;
		totalCycle = 1;
		foreach (BlazingReel reel in blazingReels)
		{
			totalCycle *= reel.strip.Count;
		}
		totalHitCycle = 0;
		totalRTP = 0;
		foreach (BlazingSymbol symbol in blazingSymbols.Values)
		{
			int[] pays;
			if (!payoutData.TryGetValue(symbol.symbol, out pays))
			{
				continue;
			}
			long hits = 0, pay = 0, leading = 1;
			for (int run = 1; run <= reels; run++)
			{
				leading *= blazingReels[run - 1].strip.FindAll(s => s == symbol.symbol).Count;
				long stops = leading;
				for (int j = run; j < reels; j++)
				{
					int others = blazingReels[j].strip.Count;
					stops *= j == run ? others - blazingReels[j].strip.FindAll(s => s == symbol.symbol).Count : others;
				}
				int index = pays.Length - 1 - (reels - run);
				if (index >= 0 && pays[index] > 0)
				{
					hits += stops;
					pay += stops * pays[index];
				}
			}
			totalHitCycle += hits;
			totalRTP += pay;
			if (print)
			{
				Debug.Log("PARS " + symbol.symbol + ": hits " + hits + ", pays " + pay + " (" + perc(pay, totalCycle) + ")");
			}
		}
		if (print)
		{
			Debug.Log("PARS cycle " + totalCycle + ", hits " + totalHitCycle + " (every " + div(totalCycle, totalHitCycle) + "), pays " + totalRTP + ", RTP " + perc(totalRTP, totalCycle));
		}
	}

	/// <summary>part of whole in percent, e.g. "95.4%".</summary>
	public string perc(long part, long whole)
	{
		return Math.Round(100.0 * part / whole, 2) + "%";
	}

	public double div(long x, long y)
	{
		return Math.Round((double)x / y, 2);
	}
}
