using UnityEngine;

/// <summary>
/// A GameObject that survives level loads.
/// </summary>
public class PersistentGameObject : MonoBehaviour
{
	protected virtual void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
