using UnityEngine;

[ExecuteInEditMode]
public class PositionToReelDifference : AdjustToReelDifference
{
	/// <summary>
	/// The vertical centre is the midpoint of the two viewport corners; e.g. y values 4 and -2 put
	/// it at 1.
	/// </summary>
	protected override void Adjust()
	{
		// only adjust when one of the transforms change
		if (viewportTopLeft.hasChanged || viewportBottomRight.hasChanged)
		{
			// center the pivot point between the two widgets with top and left adjustments
			transform.position = new Vector3(transform.position.x, (viewportTopLeft.position.y + viewportBottomRight.position.y) * .5f, transform.position.z);
		}
	}
}
