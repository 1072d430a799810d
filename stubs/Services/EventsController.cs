// Stands in for the controller of the start-up event popups. It keeps whether a start was replayed.
public static class EventsController
{
	public static bool startSimulated;

	/// <summary>Replays the start of a session; forced, the event popups come up.</summary>
	public static void SimulateStart(bool forceShow)
	{
		startSimulated = forceShow;
	}
}
