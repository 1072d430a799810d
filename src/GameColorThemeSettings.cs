/*
 * Static window colours shared through the theme: a base fill, the two ends of a gradient, and a
 * bevel overlay.
 */
using UnityEngine;

namespace GameColorTheme
{
	/// <summary>
	/// The game's colour theme.
	/// </summary>
	public static class GameColorThemeSettings
	{
		public static Color Window = new Color(0.27f, 0.13f, 0.47f);
		public static Color WindowGradientTop = new Color(0.42f, 0.23f, 0.67f);
		public static Color WindowGradientBottom = new Color(0.18f, 0.07f, 0.33f);
		/// <summary>
		/// Being white at 0.35 alpha, it lightens whatever lies beneath it.
		/// </summary>
		public static Color WindowBevelOverlay = new Color(1f, 1f, 1f, 0.35f);
	}
}
