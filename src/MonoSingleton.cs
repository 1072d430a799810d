/*
 * Lazily finds a scene object of type T and caches it; a destroyed cache triggers a new search.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour 
{
	protected static T _Instance;

	public static T Instance
	{
		get
		{
			if(_Instance == null)
			{
				_Instance = FindObjectOfType(typeof(T)) as T;
			}
			return _Instance;
		}
	}
}
