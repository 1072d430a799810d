// Replacement for NGUI 2.x written for this project: stands in for NGUI's TweenPosition, which tweens
// the local position of its object.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}
