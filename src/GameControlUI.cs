using UnityEngine;

/// <summary>
/// The game's controls, with the status bars that screens hide while they use the place.
/// </summary>
public class GameControlUI : MonoSingleton<GameControlUI>
{
	/// <summary>The status bar of each ToggleStatusBarPosition.ControlsType, in its order.</summary>
	public GameObject[] statusBars = new GameObject[0];

	public void HideStatusBar(ToggleStatusBarPosition.ControlsType type)
	{
		NGUITools.SetActive(statusBars[(int)type], false);
	}

	public void ShowStatusBar(ToggleStatusBarPosition.ControlsType type)
	{
		NGUITools.SetActive(statusBars[(int)type], true);
	}
}
