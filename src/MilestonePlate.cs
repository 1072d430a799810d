using UnityEngine;

/// <summary>
/// The club screen's card shown when no reward waits; its content is its prefab's.
/// </summary>
public class MilestonePlate : MonoBehaviour
{
}
