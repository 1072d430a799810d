using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The named places and objects of the game scene (coin destinations, stack spawns, banners).
/// </summary>
public class TransformPositionManager : MonoSingleton<TransformPositionManager>
{
	/// <summary>Each transform is registered under the name at the same index; a name may hold several.</summary>
	public string[] names = new string[0];
	public Transform[] transforms = new Transform[0];

	public Transform[] GetPositions(string name)
	{
		List<Transform> found = new List<Transform>();
		for (int i = 0; i < names.Length; i++)
		{
			if (names[i] == name)
			{
				found.Add(transforms[i]);
			}
		}
		return found.ToArray();
	}

	/// <summary>The first transform of that name, or null.</summary>
	public Transform GetPosition(string name)
	{
		Transform[] found = GetPositions(name);
		return found.Length > 0 ? found[0] : null;
	}

	public GameObject GetGameObject(string name)
	{
		Transform found = GetPosition(name);
		return found != null ? found.gameObject : null;
	}
}
