public class WealthGodSlotMachine : SlotMachine
{
	/// <summary>The free spin being played, counted from 1.</summary>
	public int freespinNumber;
	/// <summary>The highest multiplier the free spins can reach.</summary>
	public int freespinMaxMult;
	public decimal totalFreespinPayout;
}
