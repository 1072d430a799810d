using UnityEngine;

/// <summary>
/// Reaches optional features: a feature is available when its component is live in the scene, and
/// a call to it is a message by name, which does nothing where the feature is missing.
/// </summary>
public static class FD
{
	public static bool IsAvailable<T>() where T : Component
	{
		return Object.FindObjectOfType<T>() != null;
	}

	public static void Execute<T>(string method, object argument) where T : Component
	{
		T feature = Object.FindObjectOfType<T>();
		if (feature != null)
		{
			feature.SendMessage(method, argument, SendMessageOptions.DontRequireReceiver);
		}
	}
}
