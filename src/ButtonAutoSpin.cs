using UnityEngine;

/// <summary>
/// The auto-spin button: while it is on, spins follow one another by themselves.
/// </summary>
public class ButtonAutoSpin : MonoSingleton<ButtonAutoSpin>
{
	public bool autoSpinning;

	public void CancelAutoSpin()
	{
		autoSpinning = false;
	}
}
