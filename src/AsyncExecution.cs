using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs an action after a delay in seconds, on the game's clock.
/// </summary>
public class AsyncExecution : MonoSingletonSelfGenerating<AsyncExecution>
{
	public void Async(Action action, float delay)
	{
		StartCoroutine(RunAfter(action, delay));
	}

	private IEnumerator RunAfter(Action action, float delay)
	{
		yield return new WaitForSeconds(delay);
		action();
	}
}
