using UnityEngine;

/// <summary>
/// Shows the requirement banner for a locked machine; a click pops it out briefly.
/// </summary>
public class MachinePopOutBanner : MachineDisplay
{
	public GameObject requiresLabel;
	public GameObject levelLabel;
	public GameObject availableLabel;
	public GameObject vipRequiresLabel;
	public GameObject unlockLevelLabel;
	public GameObject releaseDateLabel;

	[SerializeField] public GameObject ui_root;
	private float timeToHideBanner = 3.5f;

	private void hideAll()
	{
		requiresLabel.SetActive(false);
		levelLabel.SetActive(false);
		availableLabel.SetActive(false);
		vipRequiresLabel.SetActive(false);
		unlockLevelLabel.SetActive(false);
		releaseDateLabel.SetActive(false);
		NGUITools.SetActive(ui_root, false);
		
		// Stops a pending hide from an earlier click so it cannot fire after the state is redrawn.
		CancelInvoke("hideBanner");
	}

	// softUpdate just update text changes
	public override void softUpdate(MachineStateManager_03.MachineButtonState state)
	{
		onUpdate(state);
	}
	
	// onUpdate switches which children are visible and the state of the game
	public override void onUpdate(MachineStateManager_03.MachineButtonState state)
	{
	    // Every label starts hidden, so states not listed below show no label.
	    hideAll();

		switch (state)
		{			
			case MachineStateManager_03.MachineButtonState.lockedCommingSoon:
			{
				availableLabel.SetActive(true);			//"available for"
				releaseDateLabel.SetActive(true);		//release date number
				break;
			}

			case MachineStateManager_03.MachineButtonState.lockedLevel:
			{
				requiresLabel.SetActive(true);			//"requires:" label
				levelLabel.SetActive(true);				//the natural number of the level requirement
				unlockLevelLabel.SetActive(true);		//the label "to unlock"
				break;
			}
			
			case MachineStateManager_03.MachineButtonState.vipLocked:
			{
				requiresLabel.SetActive(true);			//"requires:" label
				vipRequiresLabel.SetActive(true);		//the natural number of the required VIP level
				unlockLevelLabel.SetActive(true);		//the label "to unlock"
				break;
			}

			case MachineStateManager_03.MachineButtonState.vipEarlyAccessLocked:
			{
				availableLabel.SetActive(true);			//"available for"
				releaseDateLabel.SetActive(true);		//release date number
				break;
			}
		}		
	}

	public void OnLockedClicked()
	{
		// Repeated clicks restart the 3.5-second timer instead of stacking hides.
		CancelInvoke("hideBanner");
		NGUITools.SetActive(ui_root, true);
		Invoke("hideBanner", timeToHideBanner);
	}

	public void hideBanner()
	{
		NGUITools.SetActive(ui_root, false);
	}
}
