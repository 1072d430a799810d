using System;
using UnityEngine;

/// <summary>
/// The running app's shared pieces: the player, the data kept from the server, the app's components.
/// </summary>
public static class App
{
	public static Player Player;

	public static Storage Storage = new Storage();

	/// <summary>The app's live component of the type.</summary>
	public static Component GetComponent(Type type)
	{
		return UnityEngine.Object.FindObjectOfType(type) as Component;
	}
}
