// Replacement for NGUI 2.x written for this project: stands in for NGUI's UIRoot, the top of a UI. It
// gives the virtual screen height the UI is laid out for and the pixel size adjustment that follows
// from the real Screen.height (it does not scale its transform; nothing is drawn).
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public enum Scaling { PixelPerfect, FixedSize }

	public Scaling scalingStyle = Scaling.PixelPerfect;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;

	/// <summary>manualHeight when FixedSize; else the screen height within minimumHeight and maximumHeight.</summary>
	public int activeHeight
	{
		get
		{
			if (scalingStyle == Scaling.FixedSize) return manualHeight;
			return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
		}
	}

	/// <summary>UI units per screen pixel.</summary>
	public float pixelSizeAdjustment
	{
		get { return (float)activeHeight / Mathf.Max(2, Screen.height); }
	}
}
