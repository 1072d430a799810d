// Stands in for the review-prompt feature: offered the machine grid, it adds its "rate us" button.
using UnityEngine;

public class ReviewPromptManager : LobbyGridButtonOffer
{
	void TryReviewPromptButtonAddition(GameObject grid)
	{
		AddButton(grid);
	}
}
