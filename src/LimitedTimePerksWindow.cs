using UnityEngine;

/// <summary>
/// The window listing the limited-time perks (timed sales) running for the player.
/// </summary>
public class LimitedTimePerksWindow : MonoBehaviour
{
}
