/*
 * Unity component exposing one public Transform field for other code or the inspector to set.
 */
using UnityEngine;

public class FreeSpinFlyingStarsPanel : MonoBehaviour
{
	public Transform flyingStarMidPoint;
}
