/*
 * Resets and re-enables every UITweener on this object and its descendants, either on disable or
 * through ResetAndPlay.
 */
using UnityEngine;

public class OnDisableResetTweens : MonoBehaviour 
{
	void OnDisable () 
	{
		ResetEffectRecursively(this.transform);
	}
	
	public void ResetAndPlay()
	{
		ResetEffectRecursively(this.transform, true);
	}
	
	public void ResetEffectRecursively( Transform t, bool play = false)
	{
 		UITweener[] tweens = t.GetComponents<UITweener>();
		if( tweens.Length > 0)
		{
			
			for(int i =0; i< tweens.Length; i++)
			{
				tweens[i].Reset();
				// Re-enabling lets the tween run again from its reset state once the object is
				// active.
				tweens[i].enabled = true;
			}
		}		
		
		foreach( Transform trans in t)
		{
			ResetEffectRecursively(trans, play);
		}
	}
}
