// Replacement for NGUI 2.x written for this project: stands in for NGUI's Localization, the table of
// texts for the current language, plus the game's overloads with a default text. No language file
// ships: Load(TextAsset) reads a table of "key = value" lines (as NGUI's language files are written),
// and the texts come from it; a key it lacks gives the default text, or else the key itself.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInstance;

	readonly Dictionary<string, string> mDictionary = new Dictionary<string, string>();

	/// <summary>The live Localization, made on an object of its own when there is none.</summary>
	public static Localization instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = FindObjectOfType<Localization>();
				if (mInstance == null)
				{
					GameObject go = new GameObject("_Localization");
					DontDestroyOnLoad(go);
					mInstance = go.AddComponent<Localization>();
				}
			}
			return mInstance;
		}
	}

	/// <summary>
	/// Replaces the table with the asset's "key = value" lines ("\n" in a value is a line break) and
	/// tells every object through OnLocalize.
	/// </summary>
	public void Load(TextAsset asset)
	{
		mDictionary.Clear();
		foreach (string line in asset.text.Split('\n'))
		{
			int eq = line.IndexOf('=');
			if (eq <= 0 || line.TrimStart().StartsWith("//")) continue;
			mDictionary[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
		}
		foreach (GameObject go in FindObjectsOfType<GameObject>())
			go.SendMessage("OnLocalize", this, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>The loaded text for the key, else defaultText when given, else the key.</summary>
	public string Get(string key, string defaultText = null)
	{
		string value;
		if (key != null && mDictionary.TryGetValue(key, out value)) return value;
		return defaultText ?? key;
	}

	/// <summary>
	/// Get through the instance. The third argument is the game's; what it switched is not seen in the
	/// code (its one caller passes false), so it changes nothing here.
	/// </summary>
	public static string Localize(string key, string defaultText = null, bool flag = true)
	{
		return instance.Get(key, defaultText);
	}
}
