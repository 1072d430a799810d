/*
 * Shows and hides a respin popup. ShowEffect activates effectRoot when it is inactive, and
 * otherwise activates animGroup. HideEffect sets hideGroup, then DisableGroup deactivates
 * effectRoot and leaves animGroup active.
 */
using UnityEngine;

public class WildReSpinPopup : MonoBehaviour 
{
	[SerializeField] private GameObject effectRoot;
	[SerializeField] private GameObject animGroup;
	[SerializeField] private TweenPosition tpBottomUI;
	
	private bool hideGroup = false;

	public void ShowEffect()
	{
		hideGroup = false;
		if (!effectRoot.activeSelf)
		{
			NGUITools.SetActive(effectRoot, true);
		}
		else
		{
			NGUITools.SetActive(animGroup, true);
		}
	}
	
	public void HideEffect()
	{
		hideGroup = true;
		DisableGroup();
	}
	
	private void DisableGroup()
	{
		if (hideGroup)
		{
			NGUITools.SetActive(effectRoot, false);
			NGUITools.SetActive(animGroup, true);
		}
	}
}
