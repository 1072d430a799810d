/// <summary>
/// The Blazing Factory machine; its paytable and focus page come from the factory (SlotsEngine.factory).
/// </summary>
public class BlazingFactorySlotMachine : SlotMachine
{
	/// <summary>The factory's modes; none is named in the code that uses it.</summary>
	public enum FactoryMode
	{
	}
}
