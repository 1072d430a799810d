using UnityEngine;

/// <summary>
/// Marks a button that opens the store.
/// </summary>
public class ButtonOpenStore : MonoBehaviour
{
}
