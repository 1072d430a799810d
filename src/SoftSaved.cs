/*
 * Attribute carrying a serialized name, stored unchanged in its field.
 */
using System;

public class SoftSaved : Attribute
{
	public string serializedName;

	public SoftSaved(string serializedName)
	{
		this.serializedName = serializedName;
	}
}
