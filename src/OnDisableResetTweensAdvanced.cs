/*
 * Resets the UITweeners on this object, and on its descendants when doRecursively is set. This
 * happens on disable, and also in Awake when prewarmAtAwake is set. The inspector options can skip
 * tweens by group, force a play direction before the reset, drop finish callbacks, and copy a
 * delayed tween's start values onto its widget or transform. They can also leave one group
 * disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class OnDisableResetTweensAdvanced : MonoBehaviour 
{
	/// <summary>
	/// Force a particular direction every time this tween is reset on disable
	/// </summary>
	public enum DIRECTION
	{
		/// <summary>
		/// NONE keeps whatever direction each tween has.
		/// </summary>
		NONE,
		FORWARD, 
		REVERSE
	}

	[Tooltip("Force a particular direction every time this tween is reset on disable")]
	public DIRECTION resetTo;

	[Tooltip("Allows for widgets to start with 'from' values before animating with a delay")]
	public bool prewarmStartValues;

	public bool prewarmAtAwake;

	public bool clearCallWhenFinished;
	[Tooltip("Will skip over these tweens and not effect these tweens in any way.")]
	public List<int> ignoreTheseTweenGroups;
	[Tooltip("On reset, set 'enabled' to false on these tweens (by group, 0 means don't do anything).\nMainly for separate components used to close a window rather than tween reverse.")]
	public int ignoreEnableTweenGroup;

	public bool doRecursively = true;

	private void Awake()
	{
		if(prewarmAtAwake)
			ResetEffectRecursively(this.transform, doRecursively);
	}
	
	void OnDisable () 
	{
		ResetEffectRecursively(this.transform, doRecursively);
	}
	
	/// <summary>
	/// isRecursive only gates the first level; once recursion starts, children are always visited.
	/// </summary>
	public void ResetEffectRecursively( Transform t, bool isRecursive )
	{
		UITweener[] tweens = t.GetComponents<UITweener>();
		
		if( tweens.Length > 0)
		{
			for(int i = 0; i < tweens.Length; i++)
			{
				if(ignoreTheseTweenGroups.Count > 0 && ignoreTheseTweenGroups.Contains(tweens[i].tweenGroup))
					continue;

				// The direction is forced before Reset, so the reset starts from the chosen
				// direction.
				if(resetTo != DIRECTION.NONE)
					ForceDirection(tweens[i]);

				tweens[i].Reset();

				if(clearCallWhenFinished)
				{
					tweens[i].eventReceiver = null;
					tweens[i].callWhenFinished = string.Empty;
				}

				if(prewarmStartValues)
				{
					PrewarmTweener(tweens[i]);
				}

				// Example: with ignoreEnableTweenGroup 2, tweens in groups 0 and 1 are enabled and
				// group 2 is disabled. With ignoreEnableTweenGroup 0, every tween is enabled,
				// because the disabling check needs a nonzero group.
				if(tweens[i].tweenGroup == 0 || (tweens[i].tweenGroup != ignoreEnableTweenGroup ))
				    tweens[i].enabled = true; // reset is also enable

				if(tweens[i].tweenGroup != 0 && tweens[i].tweenGroup == ignoreEnableTweenGroup)
					tweens[i].enabled = false;

			}
		}
		
		if(isRecursive)
		{
			foreach( Transform trans in t)
			{
				ResetEffectRecursively(trans, true);
			}
		}
	}

	/// <summary>
	/// Looks up each tween type on the whole GameObject, not just UIT, so an object with several
	/// tweeners repeats this once per tweener.
	/// </summary>
	public void PrewarmTweener(UITweener UIT)
	{

		// set the initial values of the widget first so a delayed tween does not flicker
		TweenColor TWC = UIT.GetComponent<TweenColor>();
		if(TWC != null && TWC.delay > 0f)
		{
			UIWidget UIW = TWC.transform.GetComponent<UIWidget>();
			if (UIW != null)
				UIW.color = TWC.from;
		}

		TweenAlpha TWA = UIT.GetComponent<TweenAlpha>();
		if(TWA != null && TWA.delay > 0f)
		{
			UIWidget UIW = TWA.transform.GetComponent<UIWidget>();
			if (UIW != null)
			{
				Color updateColor = UIW.color;
				// Only alpha is replaced; the colour channels stay.
				updateColor.a = TWA.from;
				UIW.color = updateColor;
			}

			UIPanel UIP = TWA.transform.GetComponent<UIPanel>();
			if (UIP != null)
				UIP.alpha = TWA.from;
		}

		TweenPosition TWP = UIT.GetComponent<TweenPosition>();
		if(TWP != null && TWP.delay > 0f)
		{
			TWP.transform.localPosition = TWP.from;
		}

		TweenScale TWS = UIT.GetComponent<TweenScale>();
		if(TWS != null && TWS.delay > 0f)
		{

			TWS.transform.localScale = TWS.from;
		}
	}

	public void ForceDirection(UITweener UIT)
	{
		
		// The sign of amountPerDelta gives the current direction: Play(true) runs forward and
		// Play(false) runs in reverse. A tween is flipped only when it runs the other way.
		switch(resetTo)
		{
			case DIRECTION.FORWARD:
				if(UIT.amountPerDelta < 0)
					UIT.Play(true);
				break;
			case DIRECTION.REVERSE:
				if(UIT.amountPerDelta > 0)
					UIT.Play(false);
				break;
		}
	}
}
