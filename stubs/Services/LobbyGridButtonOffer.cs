// Stands in for the part of a lobby feature (high-roller room, review prompt) that puts its own button
// into the machine grid once the machines are in; the feature itself is not in this code. It adds its
// button prefab to the grid offered, once.
using UnityEngine;

public abstract class LobbyGridButtonOffer : MonoBehaviour
{
	public GameObject buttonPrefab;
	public GameObject button;

	protected void AddButton(GameObject grid)
	{
		if (buttonPrefab != null && button == null)
		{
			button = NGUITools.AddChild(grid, buttonPrefab);
		}
	}
}
