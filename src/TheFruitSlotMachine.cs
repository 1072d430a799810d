public class TheFruitSlotMachine : SlotMachine
{
	/// <summary>Whether the last spin triggered a respin (the hot streak goes on).</summary>
	public bool respinTriggered;
}
