using System.Collections;
using UnityEngine;

/// <summary>
/// What NotificationCenter hands to an observer's handler: who posted it, its name and its data.
/// </summary>
public class Notification
{
	public Component sender;
	public string name;
	public Hashtable data;

	public Notification(Component aSender, string aName)
	{
		sender = aSender;
		name = aName;
	}

	public Notification(Component aSender, string aName, Hashtable aData)
	{
		sender = aSender;
		name = aName;
		data = aData;
	}
}
