// Replacement for NGUI 2.x written for this project: stands in for NGUI's UIDraggablePanel, a clipped
// panel whose contents scroll by moving the panel's transform and shifting its clip range back by the
// same amount. Nothing drags it here; ResetPosition scrolls it back to where it was when it woke.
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
		GetComponent<UIPanel>().clipRange = mStartClip;
	}
}
