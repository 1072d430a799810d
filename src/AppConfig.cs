using System.Collections.Generic;

/// <summary>
/// Settings of this game build.
/// </summary>
public class AppConfig
{
	/// <summary>The game's folder and scene prefix, e.g. "Generic" loads "Generic_MainMenu".</summary>
	public string gamePathName = "Generic";
	/// <summary>The build's named settings, e.g. "noAdsUpgrade": the store id of the no-ads offer.</summary>
	public Dictionary<string, string> keys = new Dictionary<string, string> { { "noAdsUpgrade", StoreController.skuPrefix + "_noads" } };

	/// <summary>The setting of that name, or null when the build has none.</summary>
	public string Key(string name)
	{
		string value;
		return keys.TryGetValue(name, out value) ? value : null;
	}
}
