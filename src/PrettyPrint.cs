using System.Text.Json;

/// <summary>Writes data (dictionaries and lists) as indented JSON, for reading in a debug window.</summary>
public static class PrettyPrint
{
	static readonly JsonSerializerOptions indented = new JsonSerializerOptions { WriteIndented = true };

	public static string printJSON(object data)
	{
		return JsonSerializer.Serialize(data, indented);
	}
}
