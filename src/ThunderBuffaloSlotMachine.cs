public class ThunderBuffaloSlotMachine : SlotMachine
{
	/// <summary>Spins in a row that paid nothing.</summary>
	public int numMisses;
	/// <summary>Credits the minigame paid on the last spin.</summary>
	public decimal minigameHitCreditValue;
}
