// Stands in for the high-roller room feature: offered the machine grid, it adds its lobby button.
using UnityEngine;

public class HighRollerManager : LobbyGridButtonOffer
{
	void TryHighRollerButtonAddition(GameObject grid)
	{
		AddButton(grid);
	}
}
