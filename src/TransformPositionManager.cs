using UnityEngine;

/// <summary>
/// Named places in the scene: the objects tagged with the name.
/// </summary>
public class TransformPositionManager : MonoSingleton<TransformPositionManager>
{
	public Transform[] GetPositions(string name)
	{
		GameObject[] tagged = GameObject.FindGameObjectsWithTag(name);
		Transform[] positions = new Transform[tagged.Length];
		for (int i = 0; i < tagged.Length; i++)
		{
			positions[i] = tagged[i].transform;
		}
		return positions;
	}
}
