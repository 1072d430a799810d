using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's message bus. An observer registers for a notification name; posting that name sends the
/// message of the same name to the observer's GameObject, so the handler may be private and may take the
/// Notification or nothing.
/// </summary>
public class NotificationCenter
{
	private static NotificationCenter defaultCenter;

	public static NotificationCenter DefaultCenter
	{
		get
		{
			if (defaultCenter == null)
			{
				defaultCenter = new NotificationCenter();
			}
			return defaultCenter;
		}
	}

	private Dictionary<string, List<Component>> notifications = new Dictionary<string, List<Component>>();

	public void AddObserver(Component observer, string name)
	{
		List<Component> observers;
		if (!notifications.TryGetValue(name, out observers))
		{
			observers = new List<Component>();
			notifications[name] = observers;
		}
		if (!observers.Contains(observer))
		{
			observers.Add(observer);
		}
	}

	public void RemoveObserver(Component observer, string name)
	{
		List<Component> observers;
		if (notifications.TryGetValue(name, out observers))
		{
			observers.Remove(observer);
		}
	}

	public void PostNotification(Component aSender, string aName)
	{
		PostNotification(new Notification(aSender, aName));
	}

	public void PostNotification(Component aSender, string aName, Hashtable aData)
	{
		PostNotification(new Notification(aSender, aName, aData));
	}

	public void PostNotification(Notification aNotification)
	{
		List<Component> observers;
		if (!notifications.TryGetValue(aNotification.name, out observers))
		{
			return;
		}
		// Destroyed observers are dropped; the rest get the message even if one handler adds or removes observers.
		observers.RemoveAll(observer => !observer);
		foreach (Component observer in observers.ToArray())
		{
			if (observer)
			{
				observer.SendMessage(aNotification.name, aNotification, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
