// Replacement for NGUI 2.x written for this project: stands in for NGUI's UILabel. It keeps its text
// as given, NGUI colour codes such as "[FF0500]" included; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}
}
