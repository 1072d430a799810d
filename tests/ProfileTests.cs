/*
 * Checks that a donor plate shows the donor's name, grouped amount, avatar sprite and id, and that
 * opening a wall post from it targets that donor under the donations category.
 */
using UnityEngine;
using Xunit;

public class ProfileTests : SceneTest
{
	[Fact]
	public void ADonorPlateShowsTheDonorAndOpensAWallPostToThem()
	{
		UIPlayerProfileHandler.Instance = new UIPlayerProfileHandler();
		NewDonorPlate plate = Load(() => (NewDonorPlate)ClubTests.Fill(Make("Donor").AddComponent<NewDonorPlate>()));
		Donor donor = new Donor { name = "Ann", Avatar = "avatar_3", fbid = "fb1", donation = 25000 };
		plate.UpdateInfo(donor);
		// A null update right after a real one leaves the donor's values in place, as the assert
		// below checks.
		plate.UpdateInfo(null);
		AvatarSlot avatar = (AvatarSlot)EngineHost.GetField(plate, "avatarSprite");
		Assert.Equal(("Ann", "25,000", "avatar_3", "fb1"), (((UILabel)EngineHost.GetField(plate, "nameLabel")).text,
			((UILabel)EngineHost.GetField(plate, "amountLabel")).text, avatar.avatarSprite.spriteName, avatar.fbid));
		plate.SendMessage("OpenWallPost");
		UIPlayerProfileHandler handler = UIPlayerProfileHandler.Instance;
		Assert.Equal((donor, "Thanks for your generous donation ;)", "Donations"), (handler.wallPostTo, handler.wallPostMessage, handler.wallPostCategory));
	}
}
