using UnityEngine;

/// <summary>
/// Switches a slider between its layouts: applying a mod shows the layout object of that name and
/// hides the others, e.g. "donateOff_giftOn" for the layout with the gift button and no donate button.
/// </summary>
public class UISliderModifier : MonoBehaviour
{
	public GameObject[] layouts;

	public void ApplyMod(string mod)
	{
		foreach (GameObject layout in layouts)
		{
			NGUITools.SetActive(layout, layout.name == mod);
		}
	}
}
