public class SupernovaSlotMachine : SlotMachine
{
	/// <summary>The 100x free spins won.</summary>
	public int superFreespinCount;
}
