// Stands in for the queue of windows shown one after the other. It keeps the queue and the window up.
using System.Collections.Generic;
using UnityEngine;

public class OtherWindowsManager : MonoSingleton<OtherWindowsManager>
{
	public GameObject currentWindow;
	public List<GameObject> queue = new List<GameObject>();

	public void ClearQueueAndDisableCurrentWindow()
	{
		queue.Clear();
		if (currentWindow != null) currentWindow.SetActive(false);
		currentWindow = null;
	}
}
