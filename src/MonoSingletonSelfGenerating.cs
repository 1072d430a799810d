using UnityEngine;

/// <summary>
/// Like MonoSingleton, but when no live T is in the scene a GameObject holding a new T is made.
/// </summary>
public class MonoSingletonSelfGenerating<T> : MonoBehaviour where T : MonoBehaviour
{
	protected static T _Instance;

	public static T Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = FindObjectOfType(typeof(T)) as T;
			}
			if (_Instance == null)
			{
				_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return _Instance;
		}
	}
}
