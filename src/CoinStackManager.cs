using System.Collections;
using UnityEngine;

/// <summary>
/// Flies coin stacks to the credits when winnings are cashed out.
/// </summary>
public class CoinStackManager : MonoSingleton<CoinStackManager>
{
	public GameObject coinStackPrefab;
	public float flightTime = 1f;

	/// <summary>A stack from each location flies to the destination (else to this object) and is gone there.</summary>
	public void CashOutStacks(Transform[] stackLocations, Transform destination = null)
	{
		if (destination == null)
		{
			destination = transform;
		}
		foreach (Transform location in stackLocations)
		{
			Transform stack = NGUITools.AddChild(gameObject, coinStackPrefab).transform;
			stack.position = location.position;
			StartCoroutine(Fly(stack, destination));
		}
	}

	private IEnumerator Fly(Transform stack, Transform destination)
	{
		Vector3 from = stack.position;
		for (float t = 0f; t < flightTime; t += Time.deltaTime)
		{
			stack.position = Vector3.Lerp(from, destination.position, t / flightTime);
			yield return null;
		}
		Destroy(stack.gameObject);
	}
}
