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

	public const string SYMBOL_XP = "xp";
	public const string SYMBOL_JACKPOT = "jp";

	public MachineType type;
	public int numberOfReels;
	/// <summary>Every symbol the reels hold, e.g. "sc" (scatter) and "jp" (jackpot) where the machine has them.</summary>
	public List<string> allSymbols = new List<string>();
	/// <summary>What the free-spin and minigame symbols are, for the QA cheats; empty where the machine has none.</summary>
	public string freespinSymbolInfo = string.Empty;
	public string minigameSymbolInfo = string.Empty;
	/// <summary>Bets are whole multiples of this.</summary>
	public decimal betBaseMult = 1;
	/// <summary>The credits a spin costs at the current bet.</summary>
	public decimal currentPlayPrice;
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
	/// <summary>QA: how the last spin's payout was made up.</summary>
	public string debugBreakdown = string.Empty;
	/// <summary>QA: the spins counted into the sample data.</summary>
	public int sampledSpins;

	public SpinType NextToken()
	{
		return spinTokens.Count > 0 ? spinTokens[0] : SpinType.NORMAL;
	}

	public int GetTokenCount(SpinType type)
	{
		return spinTokens.FindAll(t => t == type).Count;
	}

	public bool IsSymbolAvailable(string symbol)
	{
		return allSymbols.Contains(symbol);
	}

	public void ResetSampling()
	{
		sampledSpins = 0;
	}
}
