// Stands in for the game's other QA tools, which the debug panel opens: the backend debugger, the info
// panel, the windows for the slots engine, the last hit, the queued windows and tutorials, the camera
// events and the rate prompt, and the player reset. Each keeps what its calls change.
using UnityEngine;

public class DebugBackend : MonoBehaviour
{
	public bool activate;
}

public class DebugInfoPanel : MonoBehaviour
{
	public bool refreshed;

	public void Clear()
	{
		refreshed = false;
	}

	public void DebugInfoPanelInitialRefresh()
	{
		refreshed = true;
	}
}

public class DebugSlotsEngine : MonoBehaviour
{
}

public class DebugLastHit : MonoBehaviour
{
}

public class DebugQueuedWindows : MonoBehaviour
{
}

public class DebugCameraEvents : MonoBehaviour
{
}

public class DebugRateRecommendPanel : MonoBehaviour
{
}

public class DebugTutorialQueueEvents : MonoBehaviour
{
}

public static class DebugGame
{
	/// <summary>Wipes the player's saved data; the game starts new at the next launch.</summary>
	public static void ResetPlayer()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}
}
