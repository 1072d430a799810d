// Stands in for the game events (timed events played with tickets). It keeps the tickets of the events
// and whether they were set to almost complete.
public class GameEventsManager : MonoSingleton<GameEventsManager>
{
	public int tickets;
	public bool almostComplete;

	public void restartAllEvents()
	{
		tickets = 0;
		almostComplete = false;
	}

	public void allEventsPlusTickets(int count)
	{
		tickets += count;
	}

	public void almostCompleteAllEvents()
	{
		almostComplete = true;
	}
}
