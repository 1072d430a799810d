public class MysteryStacksSlotMachine : SlotMachine
{
	/// <summary>The symbols the mystery stacks turn into, one per spinner.</summary>
	public string[] mysterySymbols = new string[0];
}
