using UnityEngine;

/// <summary>
/// Names the status bars of the game controls.
/// </summary>
public class ToggleStatusBarPosition : MonoBehaviour
{
	public enum ControlsType
	{
		TopStatusBar
	}
}
