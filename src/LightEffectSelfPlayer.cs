/*
 * Plays the assigned light effects' idle animations while enabled and force-stops them when
 * disabled or destroyed.
 */
using UnityEngine;

public class LightEffectSelfPlayer : MonoBehaviour
{
	public LightEffects lightEffects;

	void OnEnable()
	{
		lightEffects.PlayIdleAnimations();
	}

	void OnDisable()
	{
		lightEffects.ForceStopAllAnimations();
	}

	void OnDestroy()
	{
		lightEffects.ForceStopAllAnimations();
	}
}
