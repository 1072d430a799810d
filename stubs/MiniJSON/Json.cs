// Replacement for the MiniJSON library (MiniJSON.Json) that the game calls, handing the work on to
// System.Text.Json. Deserialize gives back Dictionary<string, object>, List<object>, long, double, bool,
// string or null, and null for text that is not JSON; Serialize writes dictionaries, lists, strings,
// numbers, booleans and null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
				{
					return Convert(doc.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object Convert(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = Convert(p.Value);
					return dict;
				case JsonValueKind.Array:
					List<object> list = new List<object>();
					foreach (JsonElement item in e.EnumerateArray()) list.Add(Convert(item));
					return list;
				case JsonValueKind.String:
					return e.GetString();
				case JsonValueKind.Number:
					long l;
					if (e.TryGetInt64(out l)) return l;
					return e.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}

		public static string Serialize(object obj)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				using (Utf8JsonWriter writer = new Utf8JsonWriter(stream))
				{
					Write(writer, obj);
				}
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		/// <summary>
		/// Strings go through Utf8JsonWriter's default escaping, which also escapes HTML-sensitive
		/// characters such as &lt; and &amp;, unlike MiniJSON, which writes printable ASCII as is;
		/// a decimal keeps its own digits here, where MiniJSON first converts it to double.
		/// </summary>
		static void Write(Utf8JsonWriter w, object value)
		{
			if (value == null) w.WriteNullValue();
			else if (value is string s) w.WriteStringValue(s);
			else if (value is bool b) w.WriteBooleanValue(b);
			else if (value is IDictionary dict)
			{
				w.WriteStartObject();
				foreach (DictionaryEntry entry in dict)
				{
					w.WritePropertyName(entry.Key.ToString());
					Write(w, entry.Value);
				}
				w.WriteEndObject();
			}
			else if (value is IList list)
			{
				w.WriteStartArray();
				foreach (object item in list) Write(w, item);
				w.WriteEndArray();
			}
			else if (value is char c) w.WriteStringValue(c.ToString());
			else if (value is float f) w.WriteRawValue(f.ToString("R", CultureInfo.InvariantCulture));
			else if (value is double d) w.WriteNumberValue(d);
			else if (value is decimal m) w.WriteNumberValue(m);
			else if (value is int || value is uint || value is long || value is sbyte || value is byte || value is short || value is ushort || value is ulong)
				w.WriteRawValue(System.Convert.ToString(value, CultureInfo.InvariantCulture));
			else w.WriteStringValue(value.ToString());
		}
	}
}
