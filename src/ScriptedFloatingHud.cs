using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A floating debug window listing lines of information in the order added, each "key: value" or
/// the value alone; its label shows them. While shown, it runs UpdateAction every 30th frame.
/// </summary>
public class ScriptedFloatingHud : MonoBehaviour
{
	class Line
	{
		public string key;
		public string value;
		public bool showKey;
	}

	public UILabel label;
	/// <summary>Refreshes the lines; Clear drops it.</summary>
	public Action UpdateAction;

	readonly List<Line> lines = new List<Line>();
	int tick;

	public void AddInfo(string key, string value, bool showKey = true)
	{
		lines.Add(new Line { key = key, value = value, showKey = showKey });
		Refresh();
	}

	/// <summary>The line of that key takes the value and keeps how it shows; a new key is added as "key: value".</summary>
	public void UpdateInfo(string key, string value)
	{
		Line line = lines.Find(l => l.key == key);
		UpdateInfo(key, value, line == null || line.showKey);
	}

	/// <summary>The line of that key takes the value, showing its key or not; a new key is added.</summary>
	public void UpdateInfo(string key, string value, bool showKey)
	{
		Line line = lines.Find(l => l.key == key);
		if (line == null)
		{
			AddInfo(key, value, showKey);
			return;
		}
		line.value = value;
		line.showKey = showKey;
		Refresh();
	}

	public void Clear()
	{
		lines.Clear();
		UpdateAction = null;
		Refresh();
	}

	void Update()
	{
		if (tick++ % 30 == 0 && UpdateAction != null) UpdateAction();
	}

	void Refresh()
	{
		label.text = string.Join("\n", lines.ConvertAll(l => l.showKey ? l.key + ": " + l.value : l.value));
	}
}
