/*
 * Drives one multiplier widget through three states. SetState ignores a repeated request unless
 * forced, then toggles the active effects and the fade overlay. INACTIVE shows the fade with
 * effects off, IDLE clears the fade and shows the add effect, and RUNNING clears the fade and
 * turns effects on. Reset forces INACTIVE, hides the add effect and zeroes the label.
 */
using UnityEngine;

// will represent a group of 10x or 100x assets, which includes widget, fwoosh and bg changes
public class SupernovaMultiplierGroup : MonoBehaviour
{
	public enum STATE
	{
		INACTIVE,
		IDLE,
		RUNNING
	}
	
	#region serializable fields
	[SerializeField] private GameObject[] activeEffect = new GameObject[]{};
	[SerializeField] private GameObject addEffect;
	[SerializeField] private GameObject fade;
	[SerializeField] private UILabel countLabel;
	[SerializeField] private TweenAlpha[] winEffects = new TweenAlpha[]{};
	#endregion
	
	#region members
	private STATE currentState;
	#endregion
	
	#region class methods
	
	public void SetState(STATE state, bool forceState = false)
	{
		// currentState starts as INACTIVE, the enum default, so a first INACTIVE request is
		// ignored unless forceState is true. Reset passes true so its change applies even then.
		if (state == currentState && !forceState)
		{
			return;
		}
		
		currentState = state;
		
		switch (state)
		{
			case STATE.INACTIVE:
				ToggleEffects(false);
				Enable(false);
				break;
			case STATE.IDLE:
				ToggleEffects(false);
				Enable(true);
				PlayAddEffect();
				break;
			case STATE.RUNNING:
				ToggleEffects(true);
				Enable(true);
				break;
		}
	}
	
	public void SetLabel(int spins)
	{
		countLabel.text = spins.ToString();
	}
	
	public void Reset()
	{
		SetState(STATE.INACTIVE, true);
		NGUITools.SetActive(addEffect, false);
		SetLabel(0);
	}
		
	public void PlayAddEffect()
	{
		NGUITools.SetActive(addEffect, true);
	}
	
	public void PlayWinEffect()
	{
		for (int i = 0; i < winEffects.Length; i++)
		{
			// Each win tween is rewound before playing forward, so a repeat win restarts it from
			// the beginning.
			winEffects[i].Reset();
			winEffects[i].Play(true);
		}
	}
	
	private void Enable(bool isEnabled)
	{
		// The fade overlay is always the inverse of enabled.
		NGUITools.SetActive(fade, !isEnabled);
	}
	
	private void ToggleEffects(bool isActive)
	{
		for(int i = 0; i < activeEffect.Length; i++)
		{
			NGUITools.SetActive(activeEffect[i], isActive);
		}
	}
	
	#endregion
}
