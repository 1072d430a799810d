using UnityEngine;

/// <summary>
/// A cell of a profile screen's grid, filled from the data it is given.
/// </summary>
public abstract class DynamicGridObject : MonoBehaviour
{
	public abstract void UpdateInfo(IProfileCellData obj);
}
