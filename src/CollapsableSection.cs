using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The header of a collapsible section: a click shows or hides the section's contents table.
/// </summary>
public class CollapsableSection : MonoBehaviour
{
	public UITable contentsTable;

	void OnClick()
	{
		GameObject contents = contentsTable.gameObject;
		NGUITools.SetActive(contents, !contents.activeSelf);
		ScriptedUI.Relayout(transform.parent);
	}

	/// <summary>
	/// Removes everything in the contents table. The children leave the table at once, so what is
	/// generated next lays out alone; the objects go at the end of the frame.
	/// </summary>
	public void ClearContent()
	{
		List<Transform> children = new List<Transform>();
		foreach (Transform child in contentsTable.transform) children.Add(child);
		foreach (Transform child in children)
		{
			child.parent = null;
			Destroy(child.gameObject);
		}
	}
}
