using UnityEngine;

/// <summary>
/// The pay lines, each with the colour it flashes in when it wins.
/// </summary>
public class LinesManager : MonoSingleton<LinesManager>
{
	public Color[] winColors = new Color[0];
	/// <summary>The index of the winning line flashing now.</summary>
	public int currentFlashingLine;

	public int GetCurrentFlashingLine()
	{
		return currentFlashingLine;
	}

	public Color GetWinColor(int line)
	{
		return winColors[line];
	}
}
