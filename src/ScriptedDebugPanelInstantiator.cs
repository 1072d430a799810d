using UnityEngine;

/// <summary>
/// Puts the QA debug panel (a prefab) under this object when the scene starts, unless the panel was
/// destroyed until the app restarts (SetDontShow).
/// </summary>
public class ScriptedDebugPanelInstantiator : MonoBehaviour
{
	static bool dontShow;

	public GameObject debugPanelPrefab;

	public static void SetDontShow(bool value)
	{
		dontShow = value;
	}

	void Start()
	{
		if (!dontShow) NGUITools.AddChild(gameObject, debugPanelPrefab);
	}
}
