using System.Collections;
using pririto.storage;
using UnityEngine;

/// <summary>
/// The server's tuning values. Each group is kept in PlayerPrefs as the JSON the server sent, under its
/// own key (AdsWrapper reads "ad_display" the same way).
/// </summary>
public class Knobs
{
	public JsonDictionary getUpdatePromptConfiguration()
	{
		return new JsonDictionary(MiniJSON.Json.Deserialize(PlayerPrefs.GetString("update_prompt", "{}")) as IDictionary);
	}
}
