/*
 * Shows and hides a free-spin effect made of a root object and an animation group, posting a
 * "ShowRespinCounter" notification before switching the group off.
 */
using UnityEngine;
using System.Collections;

public class BlazingFactoryFreeSpinEffect : MonoBehaviour
{
	[SerializeField]protected GameObject effectRoot;
	[SerializeField]protected GameObject animGroup;
	[SerializeField]private bool replayableAnimation = false;

	public virtual void ShowEffect()
	{	
		if(!effectRoot.activeSelf)
		{
			NGUITools.SetActiveSelf(effectRoot, true);
			NGUITools.SetActiveSelf(animGroup, true);
		}

		// When replayable, the group comes back even if the root was already active, such as after
		// DisableAnimGroup.
		if(replayableAnimation)
		{
			if(!animGroup.activeSelf)
				NGUITools.SetActiveSelf(animGroup, true);
		}
	}

	public virtual void DisableAnimGroup()
	{
		StartCoroutine (DisableAndPost());
	}

	public virtual void HideEffect()
	{
		NGUITools.SetActiveSelf(effectRoot, false);
		// The group stays active, so the next ShowEffect starts with it on.
		NGUITools.SetActiveSelf(animGroup, true);
	}
	
	IEnumerator DisableAndPost()
	{
		NotificationCenter.DefaultCenter.PostNotification(this, "ShowRespinCounter");	
		yield return new WaitForSeconds(0.6f);	
		NGUITools.SetActiveSelf(animGroup, false);
	}
}
