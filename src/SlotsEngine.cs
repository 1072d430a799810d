/// <summary>
/// Runs the slot machine being played.
/// </summary>
public class SlotsEngine : MonoSingletonSelfGenerating<SlotsEngine>
{
	public SlotMachine machine = new SlotMachine();
}
