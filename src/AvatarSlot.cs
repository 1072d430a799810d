using UnityEngine;

/// <summary>
/// A player's picture: the avatar sprite, and the Facebook id of whose picture it is. Fetching the
/// Facebook picture (fetchPicture) belongs to the social layer, which this build does not have.
/// </summary>
public class AvatarSlot : MonoBehaviour
{
	public UISprite avatarSprite;
	public string fbid;

	public void SetAvatarSprite(string avatar, string fbid, bool fetchPicture)
	{
		avatarSprite.spriteName = avatar;
		this.fbid = fbid;
	}
}
