// Stand-in for the panel that shows the big-win collection of the last machine. It shows the number of
// wins saved for that machine on its label.
using System.Collections.Generic;
using UnityEngine;

public class BigWinCollectionDisplay : MonoBehaviour
{
	public UILabel winsLabel;

	public void setupUI() { updateUI(); }

	public void updateUI()
	{
		List<decimal> wins;
		string machine = BigWinCollectionsManager.lastMachineName;
		winsLabel.text = (machine != null && BigWinCollectionsManager.SavedWins.TryGetValue(machine, out wins) ? wins.Count : 0).ToString();
	}
}
