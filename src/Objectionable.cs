using UnityEngine;

public class Objectionable
{
	static string[] objectionables;
	static bool initialized = false;

	/// <summary>
	/// A case-insensitive substring match, so a listed entry inside a longer word also fails. The
	/// list loads on the first call.
	/// </summary>
	static public bool Valid(string words)
	{
		if( !initialized )
			initialize();

		string lower = words.ToLower();
		for ( int i = 0; i < objectionables.Length; ++i)
		{
			if ( lower.Contains( objectionables[i] ) )
			{
				return false;
			}
		}

		return true;
	}

	static void initialize()
	{
		// The text asset holds one entry per line; empty lines and line ends are dropped.
		objectionables = ( Resources.Load( "data/objectionables", typeof( TextAsset ) ) as TextAsset ).text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
		initialized = true;
	}
}
