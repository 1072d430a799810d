using UnityEngine;

/// <summary>
/// Opens the game's popup windows, each made from the prefab in Resources named after its class.
/// </summary>
public static class ConnectionlessPopupManager
{
	/// <summary>The window ids the code names; other callers pass the number.</summary>
	public static class WindowIDs
	{
		public const int ClubDailyReport = 128;
	}

	/// <summary>
	/// Returns the open window of type T, else makes it from its prefab, or null when there is no prefab.
	/// windowId and force are for the game's window queue; here each window opens at once.
	/// </summary>
	public static T EnableWindow<T>(int windowId = 0, bool force = false) where T : Component
	{
		T window = Object.FindObjectOfType<T>();
		if (window != null)
		{
			return window;
		}
		GameObject prefab = Resources.Load<GameObject>(typeof(T).Name);
		if (prefab == null)
		{
			Debug.LogError("No window prefab " + typeof(T).Name);
			return null;
		}
		return Object.Instantiate(prefab).GetComponent<T>();
	}

	/// <summary>The window of type T, open or not: the open one, else one made from its prefab and left closed.</summary>
	public static T GetWindow<T>() where T : Component
	{
		T window = Object.FindObjectOfType<T>();
		if (window == null)
		{
			window = EnableWindow<T>();
			if (window != null)
			{
				window.gameObject.SetActive(false);
			}
		}
		return window;
	}
}
