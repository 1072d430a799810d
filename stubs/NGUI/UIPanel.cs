// Replacement for NGUI 2.x written for this project: stands in for NGUI's UIPanel, which draws the
// widgets under it. It keeps its alpha and clip range (centre x, y, width, height); nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	[SerializeField] float mAlpha = 1f;
	[SerializeField] Vector4 mClipRange = Vector4.zero;

	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public Vector4 clipRange
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}
}
