using UnityEngine;

/// <summary>
/// Keeps an object placed against the reels' viewport corners: Adjust runs each frame, and the
/// corners' hasChanged is cleared after every adjuster has seen it.
/// </summary>
public abstract class AdjustToReelDifference : MonoBehaviour
{
	public Transform viewportTopLeft;
	public Transform viewportBottomRight;

	protected abstract void Adjust();

	protected virtual void Update()
	{
		Adjust();
	}

	protected virtual void LateUpdate()
	{
		viewportTopLeft.hasChanged = false;
		viewportBottomRight.hasChanged = false;
	}
}
