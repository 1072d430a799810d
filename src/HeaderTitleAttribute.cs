using UnityEngine;

/// <summary>
/// A two-part title the inspector shows above a field, e.g. "NICE" "WINDOW".
/// </summary>
public class HeaderTitleAttribute : PropertyAttribute
{
	public readonly string title;
	public readonly string subtitle;

	public HeaderTitleAttribute(string title, string subtitle)
	{
		this.title = title;
		this.subtitle = subtitle;
	}
}
