using UnityEngine;

/// <summary>
/// A ring of lights driven by state. The lights are the child objects.
/// </summary>
public abstract class LightEffects : MonoBehaviour
{
	public enum STATE
	{
		IDLE,
		ACTION,
		REWARD
	}

	public abstract void PlayIdleAnimations();

	public abstract void PlaySpinAnimation();

	public abstract void ForceStopAllAnimations();

	public abstract void ChangeState(STATE state);

	public abstract void Idle1();

	/// <summary>
	/// Switches every light object under this one on or off.
	/// </summary>
	public void SetAllLights(bool on)
	{
		foreach (Transform light in transform)
		{
			light.gameObject.SetActive(on);
		}
	}
}
