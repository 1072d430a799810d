/*
 * Grid cell that shows one donor's name, avatar and donation amount from the profile cell data it
 * receives, and keeps that donor for a wall-post thank-you popup.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class NewDonorPlate : DynamicGridObject
{
	public override void UpdateInfo(IProfileCellData obj)
	{
		// Null data leaves the previously shown donor and labels as they were.
		if (obj != null)
		{
			// The cast throws if the data is not a Donor.
			this.donor = (Donor)obj;
			this.SetNewDonorParam(this.donor);
		}
	}

	private void SetNewDonorParam(Donor newDonor)
	{

		this.nameLabel.text = newDonor.name;
		this.avatarSprite.SetAvatarSprite(newDonor.Avatar, newDonor.fbid, false);
		this.amountLabel.text = newDonor.donation.ToString(Game.numberFormatInt);
	}

	private void OpenWallPost()
	{
		UIPlayerProfileHandler.Instance.ShowWallPostPopUp(this.donor, "Thanks for your generous donation ;)", "Donations");
	}

	private const string defaultMsg = "Thanks for your generous donation ;)";

	[SerializeField]
	private AvatarSlot avatarSprite;

	[SerializeField]
	private UILabel nameLabel;

	[SerializeField]
	private UILabel amountLabel;

	private Donor donor;
}
