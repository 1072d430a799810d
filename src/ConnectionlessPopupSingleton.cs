using UnityEngine;

/// <summary>
/// Base of a popup that ConnectionlessPopupManager opens.
/// </summary>
public class ConnectionlessPopupSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
}
