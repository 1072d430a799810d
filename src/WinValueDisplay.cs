using UnityEngine;

/// <summary>
/// The win labels under the reels.
/// </summary>
public class WinValueDisplay : MonoSingleton<WinValueDisplay>
{
	public enum E_LABEL_TYPE
	{
		PRIMARY
	}

	/// <summary>The label of each E_LABEL_TYPE, in its order.</summary>
	public UILabel[] labels = new UILabel[0];

	public void UpdateWinLabelText(E_LABEL_TYPE type, string text, Color color)
	{
		labels[(int)type].text = text;
		labels[(int)type].color = color;
	}
}
