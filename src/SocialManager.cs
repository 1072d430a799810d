using System;

/// <summary>
/// The social features (friends, gifts, donations); builds without them have none in the scene.
/// </summary>
public class SocialManager : MonoSingleton<SocialManager>
{
	/// <summary>The timer of the gifts a new player gets: one every TotalSecondsToGift after the last.</summary>
	public class GiftTimer
	{
		public double TotalSecondsToGift = 24 * 3600;
		public DateTime LastGiftedTime = DateTimeCheat.UtcNow;
	}

	/// <summary>The player's id among the members; empty until the player joined.</summary>
	public static string MemberId = string.Empty;
	public static GiftTimer NewPlayerGifts = new GiftTimer();

	public int donationsReceived;

	/// <summary>Drops the player's social data; the player joins again at the next start.</summary>
	public void ResetPlayer()
	{
		MemberId = string.Empty;
		NewPlayerGifts = new GiftTimer();
		donationsReceived = 0;
	}

	public void QAHACKResetDonationsReceived()
	{
		donationsReceived = 0;
	}
}
