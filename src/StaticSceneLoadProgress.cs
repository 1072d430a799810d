using System.Collections.Generic;

/// <summary>
/// How far the loading scene's objects have got with their start-up: each init component is listed
/// with whether it has finished.
/// </summary>
public static class StaticSceneLoadProgress
{
	public static Dictionary<string, bool> initComponents = new Dictionary<string, bool>();

	/// <summary>The finished share, from 0 to 1; 1 when nothing waits.</summary>
	public static float GetProgress()
	{
		if (initComponents.Count == 0)
		{
			return 1f;
		}
		int done = 0;
		foreach (bool finished in initComponents.Values)
		{
			if (finished)
			{
				done++;
			}
		}
		return (float)done / initComponents.Count;
	}

	public static void ClearInitComponents()
	{
		initComponents.Clear();
	}
}
