/*
 * Switches the VIP badge's child labels and lock sprite to match the machine's button state;
 * softUpdate and onUpdate do the same full refresh.
 */
using UnityEngine;

public class MachineVipBadge : MachineDisplay
{
	public GameObject playNowLabel;
	public GameObject vipLevel3Label;
	public GameObject vipTextLabel;
	public GameObject vipLockSprite;
	public GameObject vipLevelValueLabel;

	// softUpdate just update text changes
	public override void softUpdate(MachineStateManager_03.MachineButtonState state)
	{
		onUpdate(state);
	}

	private void hideAll()
	{
		playNowLabel.SetActive(false);
		vipLevel3Label.SetActive(false);
		vipTextLabel.SetActive(false);
		vipLockSprite.SetActive(false);
		vipLevelValueLabel.SetActive(false);
	}
	
	// onUpdate switches which children are visible and the state of the game
	public override void onUpdate(MachineStateManager_03.MachineButtonState state)
	{
	    // Every child is hidden first, so any state without a case below, such as available,
	    // leaves the badge empty.
	    hideAll();
	
		switch (state)
		{
			case MachineStateManager_03.MachineButtonState.vipAvailable:
			{
				vipLevelValueLabel.SetActive(true);
				vipTextLabel.SetActive(true);
				break;
			}
			
			case MachineStateManager_03.MachineButtonState.vipLocked:
			{
				vipLockSprite.SetActive(true);
				vipTextLabel.SetActive(true);
				break;
			}

			// Both early-access states show the same playNowLabel, vipLevel3Label and
			// vipTextLabel.
			case MachineStateManager_03.MachineButtonState.vipEarlyAccessLocked:
			case MachineStateManager_03.MachineButtonState.vipEarlyAccessAvailable:
			{
				playNowLabel.SetActive(true);
				vipLevel3Label.SetActive(true);
				vipTextLabel.SetActive(true);
				break;
			}
		}		
	}
}
