using UnityEngine;

/// <summary>
/// Like MonoSingleton, but when no live T is in the scene a GameObject holding a new T is made.
/// </summary>
public class MonoSingletonSelfGenerating<T> : MonoSingleton<T> where T : MonoBehaviour
{
	public static new T Instance
	{
		get
		{
			if (MonoSingleton<T>.Instance == null)
			{
				_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return _Instance;
		}
	}
}
