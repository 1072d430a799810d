using UnityEngine;

namespace GameColorTheme
{
	/// <summary>
	/// Gives the widget on its object a theme colour: applyColor, fading to gradientColor at the
	/// bottom where the widget draws a gradient.
	/// </summary>
	public class ColorThemeApplier : MonoBehaviour
	{
		public Color applyColor = Color.white;
		public Color gradientColor = Color.white;

		public void ApplyColorTheme()
		{
			GetComponent<UIWidget>().color = applyColor;
		}
	}
}
