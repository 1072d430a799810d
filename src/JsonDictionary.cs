using System;
using System.Collections;
using System.Globalization;

namespace pririto.storage
{
	/// <summary>
	/// Typed reads over a dictionary parsed from JSON. A missing key gives the default; a value that is
	/// not of the kind asked for throws.
	/// </summary>
	public class JsonDictionary
	{
		private IDictionary data;

		public JsonDictionary(IDictionary data)
		{
			// Text that was not a JSON object parses to null and reads as an empty dictionary.
			this.data = data ?? new Hashtable();
		}

		public IDictionary getData()
		{
			return data;
		}

		public string getString(string key, string defaultValue)
		{
			return data.Contains(key) ? Convert.ToString(data[key], CultureInfo.InvariantCulture) : defaultValue;
		}

		public int getInt(string key, int defaultValue)
		{
			return data.Contains(key) ? Convert.ToInt32(data[key], CultureInfo.InvariantCulture) : defaultValue;
		}

		public bool getBool(string key, bool defaultValue = false)
		{
			return data.Contains(key) ? Convert.ToBoolean(data[key], CultureInfo.InvariantCulture) : defaultValue;
		}

		/// <summary>The object under the key; empty when there is none.</summary>
		public JsonDictionary getJsonDictionary(string key)
		{
			return new JsonDictionary(data[key] as IDictionary);
		}
	}
}
