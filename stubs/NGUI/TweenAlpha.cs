// Replacement for NGUI 2.x written for this project: stands in for NGUI's TweenAlpha, which tweens the
// alpha of the UIWidget on its object, or else of the UIPanel there.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		float value = Mathf.Lerp(from, to, factor);
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
		{
			widget.alpha = value;
			return;
		}
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.alpha = value;
	}
}
