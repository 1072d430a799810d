using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The wall of the club on screen, a line a post; it refreshes when the wall posts arrive.
/// </summary>
public class UIClubsChatBoard : MonoBehaviour
{
	public UILabel postsLabel;

	void Awake()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, "OnClubWallPostResponse");
	}

	void OnDestroy()
	{
		NotificationCenter.DefaultCenter.RemoveObserver(this, "OnClubWallPostResponse");
	}

	void OnClubWallPostResponse()
	{
		RefreshDisplay();
	}

	public void RefreshDisplay()
	{
		List<string> lines = new List<string>();
		foreach (ClubWallPost post in MonoSingleton<UIClub>.Instance.currentClubInfo.wallPosts)
			lines.Add(post.author + ": " + post.message);
		postsLabel.text = string.Join("\n", lines);
	}
}
