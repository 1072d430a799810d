using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The members of the club on screen, best first: place, name and today's points, a line each.
/// </summary>
public class UIClubsBoard : MonoBehaviour
{
	public UILabel listLabel;

	public void RefreshDisplay()
	{
		List<string> lines = new List<string>();
		foreach (ClubMemberInfo member in MonoSingleton<UIClub>.Instance.currentClubInfo.members)
			lines.Add(Ordinal.GetOrdinalFormat(member.rank) + " " + member.name + " " + member.score.ToString(Game.numberFormatInt));
		listLabel.text = string.Join("\n", lines);
	}
}
