public class VampireSlotMachine : SlotMachine
{
	/// <summary>Spins left to lock enough scatters for the bonus.</summary>
	public int spinsTilUnlock;
	/// <summary>The sticky scatters locked, by reel and row.</summary>
	public bool[,] symbolsLocked = new bool[0, 0];
}
