using UnityEngine;

/// <summary>
/// Scrolls a clipped panel so that a target sits in the middle of its clip range, and finds the
/// child nearest to that middle. Like UIDraggablePanel, it moves the panel and shifts the clip back.
/// </summary>
[RequireComponent(typeof(UIPanel))]
public class UICenterOnTarget : MonoBehaviour
{
	private Vector3 ClipCenter()
	{
		Vector4 clip = GetComponent<UIPanel>().clipRange;
		return new Vector3(clip.x, clip.y, 0f);
	}

	public void RecenterOnGameObject(GameObject target)
	{
		Vector3 offset = transform.InverseTransformPoint(target.transform.position) - ClipCenter();
		offset.z = 0f;
		transform.localPosition -= offset;
		UIPanel panel = GetComponent<UIPanel>();
		Vector4 clip = panel.clipRange;
		clip.x += offset.x;
		clip.y += offset.y;
		panel.clipRange = clip;
	}

	/// <summary>The active child of parent nearest to the middle of the clip range, or null.</summary>
	public GameObject GetClosestToCenter(Transform parent)
	{
		Vector3 center = ClipCenter();
		GameObject closest = null;
		float best = float.MaxValue;
		foreach (Transform child in parent)
		{
			if (!child.gameObject.activeSelf)
			{
				continue;
			}
			Vector3 local = transform.InverseTransformPoint(child.position);
			local.z = 0f;
			float distance = Vector3.Distance(local, center);
			if (distance < best)
			{
				best = distance;
				closest = child.gameObject;
			}
		}
		return closest;
	}
}
