using System.Collections.Generic;

/// <summary>
/// The running slot machine: its kind, reels, symbols, paytable and payouts, and the spin it is
/// playing with the spins it has queued.
/// </summary>
public class SlotMachine
{
	public enum MachineType
	{
		Pits,
		MeltyReels,
		FortunateWheel,
		BlazingFactory,
		BlazingSevens,
		DoubleDiamond,
		TheFruit
	}

	public enum SpinType
	{
		NORMAL,
		FREESPIN,
		BONUS
	}

	public MachineType type;
	public int numberOfReels;
	/// <summary>The line symbols from lowest to highest rank.</summary>
	public List<string> lineSymbols = new List<string>();
	/// <summary>Symbol combos in paytable order, e.g. "cherry", "bar:ANY", "highest", "jp".</summary>
	public string[] paytableOrder = new string[0];
	/// <summary>Per symbol, the payout for each symbol count (index 0 is the fewest counted symbols).</summary>
	public Dictionary<string, int[]> payoutData = new Dictionary<string, int[]>();
	public List<FocusInfo> paytableFocusPageInfo = new List<FocusInfo>();

	public SpinType spinType;
	/// <summary>The credits the last spin paid.</summary>
	public decimal finalCreditPayout;
	/// <summary>Spins won and not yet played, the next first.</summary>
	public List<SpinType> spinTokens = new List<SpinType>();

	public SpinType NextToken()
	{
		return spinTokens.Count > 0 ? spinTokens[0] : SpinType.NORMAL;
	}

	public int GetTokenCount(SpinType type)
	{
		return spinTokens.FindAll(t => t == type).Count;
	}
}
