// Replacement for NGUI 2.x written for this project: stands in for NGUI's UIDraggablePanel, a clipped
// panel whose contents scroll by moving the panel's transform and shifting its clip range back by the
// same amount. Nothing drags it here; ResetPosition scrolls it back to where it was when it woke,
// keeping the clip size.
using System;
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIDraggablePanel : MonoBehaviour
{
	[NonSerialized] bool mAwake;
	[NonSerialized] Vector3 mStartPosition;
	[NonSerialized] Vector4 mStartClip;

	void Awake()
	{
		mAwake = true;
		mStartPosition = transform.localPosition;
		mStartClip = GetComponent<UIPanel>().clipRange;
	}

	public void ResetPosition()
	{
		if (!mAwake) return;
		transform.localPosition = mStartPosition;
		UIPanel panel = GetComponent<UIPanel>();
		// Only the clip's offset goes back with the panel; its size stays as it is now.
		panel.clipRange = new Vector4(mStartClip.x, mStartClip.y, panel.clipRange.z, panel.clipRange.w);
	}
}
