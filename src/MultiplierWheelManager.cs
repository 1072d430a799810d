using System;
using System.Collections;

/// <summary>
/// The multiplier wheel multiplies the win of one feature at a time, the feature bound here: it names
/// the win, gives the amount to multiply, and is told of each spin and of the close.
/// </summary>
public static class MultiplierWheelManager
{
	/// <summary>The win as the wheel names it (e.g. "BIG WIN") and the feature it came from.</summary>
	public static string boundFeatureWin = string.Empty;
	public static string boundFeatureName = string.Empty;
	public static decimal boundFeatureAmount;
	/// <summary>Whether the bound win counts toward the big-win collection.</summary>
	public static bool boundFeatureCollects;
	/// <summary>The bound feature's handlers, given the wheel's data.</summary>
	public static Action<Hashtable> onMultiplierSpun;
	public static Action<Hashtable> onMultiplierClosed;

	public static bool ShowCollectionDisplay()
	{
		return boundFeatureCollects;
	}

	public static string GetBoundFeatureWin()
	{
		return boundFeatureWin;
	}

	public static decimal GetBoundFeatureInitialAmount()
	{
		return boundFeatureAmount;
	}

	public static string GetBoundFeatureName()
	{
		return boundFeatureName;
	}

	public static void BoundFeatureHandleMultiplierSpun(Hashtable data)
	{
		if (onMultiplierSpun != null)
		{
			onMultiplierSpun(data);
		}
	}

	public static void BoundFeatureHandleMultiplierClosed(Hashtable data)
	{
		if (onMultiplierClosed != null)
		{
			onMultiplierClosed(data);
		}
	}
}
