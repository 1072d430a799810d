using System;
using UnityEngine;

/// <summary>
/// The running app: the player's data, the build's configuration, the API client, the data kept from the
/// server, and the app's components.
/// </summary>
public static class App
{
	public static Player Player = new Player();
	public static AppConfiguration Configuration = new AppConfiguration();
	public static ApiRequester ApiRequester = new ApiRequester();
	public static Storage Storage = new Storage();

	/// <summary>The app's live component of the type.</summary>
	public static Component GetComponent(Type type)
	{
		return UnityEngine.Object.FindObjectOfType(type) as Component;
	}
}
