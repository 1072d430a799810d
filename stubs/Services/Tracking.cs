// Stands in for the analytics side: the observer of the tracker, ad-network and purchase-bridge plugins
// (their status by name, empty when working), the store of tracked events, the audit tracker's debug
// overlay and the whitelist of QA devices (whose events are told apart). Each keeps its state.
using System.Collections.Generic;
using UnityEngine;

public class PluginObserverManager : MonoSingleton<PluginObserverManager>
{
	public enum ObserverType
	{
		Tracker,
		AdNetwork,
		PurchaseBridge
	}

	readonly Dictionary<ObserverType, Dictionary<string, string>> statuses = new Dictionary<ObserverType, Dictionary<string, string>>();

	/// <summary>The plugins of that kind by name, with their problem or "" when working.</summary>
	public Dictionary<string, string> Status(ObserverType type)
	{
		Dictionary<string, string> status;
		if (!statuses.TryGetValue(type, out status)) statuses[type] = status = new Dictionary<string, string>();
		return status;
	}
}

public class TrackedEvent
{
	public string name;

	public override string ToString()
	{
		return name;
	}
}

public static class LogStash
{
	/// <summary>The tracked events by tracker.</summary>
	public static readonly Dictionary<string, List<TrackedEvent>> events = new Dictionary<string, List<TrackedEvent>>();

	public static Dictionary<string, List<TrackedEvent>> GetEverything()
	{
		return events;
	}
}

public class AuditTracker : MonoBehaviour
{
	/// <summary>Shows the audit trace.</summary>
	public bool activate;
}

public static class AllowedDevices
{
	/// <summary>This device is tracked as a whitelisted (QA) device.</summary>
	public static bool IsWhiteListed;

	public static void SwitchDevice()
	{
		IsWhiteListed = !IsWhiteListed;
	}
}
