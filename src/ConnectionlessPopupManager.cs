using UnityEngine;

/// <summary>
/// Opens the popups that work without a connection. A window's prefab is the resource named after its
/// type; an open window is reused.
/// </summary>
public static class ConnectionlessPopupManager
{
	public static T EnableWindow<T>(int id = 0, bool immediate = false) where T : Component
	{
		T window = Object.FindObjectOfType<T>();
		if (window == null)
		{
			window = ((GameObject)Object.Instantiate(Resources.Load<GameObject>(typeof(T).Name))).GetComponent<T>();
		}
		return window;
	}
}
