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
}
