using UnityEngine;

/// <summary>
/// The base of the prefab holders.
/// </summary>
public class PrefabsFromSlots : MonoBehaviour
{
}
