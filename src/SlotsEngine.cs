using System.Collections.Generic;

/// <summary>
/// Runs the slot machine of the loaded level.
/// </summary>
public class SlotsEngine : MonoSingletonSelfGenerating<SlotsEngine>
{
	public SlotMachine machine = new SlotMachine();
	/// <summary>The Blazing Factory's factory, which holds its paytable.</summary>
	public BlazingFactorySlotMachine factory;
	/// <summary>The jackpot's payouts for each count of jackpot symbols (index 0 is one symbol).</summary>
	public List<int> jackpotPayoutData = new List<int>();

	#region QA cheats of the debug panel
	public bool debugForceFreespin;
	public bool debugForceMinigame;
	public bool debugForceScatter;
	public bool debugForceJackpot;
	public bool debugGuaranteeJackpotSymbols;
	public bool debugGetBigWins;
	public bool debugForceDoubleUp;
	public bool debugForceRubies;
	public bool debugForceLoss;
	/// <summary>The next spins stop on debugFixedResults: a symbol per reel, null where the reel spins freely.</summary>
	public bool debugForceFixed;
	public string[] debugFixedResults;
	#endregion

	#region The last spin, as the debug panel shows it
	public string debugStartBalance = string.Empty;
	public string debugSpinCost = string.Empty;
	public string debugBetLevel = string.Empty;
	public string debugTotalPayout = string.Empty;
	public string debugEndBalance = string.Empty;
	#endregion

	/// <summary>Counts spins into the machine's sample data; the spins themselves are the reel engine's, which this build leaves out.</summary>
	public void SampleSpins(int spins)
	{
		machine.sampledSpins += spins;
	}
}
