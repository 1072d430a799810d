// Replacement for NGUI 2.x written for this project: stands in for NGUI's NGUITools helpers that the
// game calls: active state, layers, adding children and finding the UI camera or a parent component.
using UnityEngine;

public static class NGUITools
{
	/// <summary>
	/// Deactivating switches the object off (its children go with it). Activating switches it on, and
	/// when all of its children are off (as a recursive switch-off leaves them) switches them on the same way.
	/// </summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (go == null) return;
		if (!state)
		{
			go.SetActive(false);
			return;
		}
		go.SetActive(true);
		foreach (Transform child in go.transform)
			if (child.gameObject.activeSelf) return;
		foreach (Transform child in go.transform) SetActive(child.gameObject, true);
	}

	public static void SetActiveSelf(GameObject go, bool state)
	{
		go.SetActive(state);
	}

	/// <summary>Puts the object and everything under it on the layer.</summary>
	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		foreach (Transform child in go.transform) SetLayer(child.gameObject, layer);
	}

	/// <summary>A copy of the prefab under parent, at its origin, unrotated and unscaled, on its layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>An active camera that draws the layer, or null.</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		foreach (Camera cam in Camera.allCameras)
			if ((cam.cullingMask & mask) != 0) return cam;
		return null;
	}

	/// <summary>The T on the object or the nearest of its parents, or null.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}
}
