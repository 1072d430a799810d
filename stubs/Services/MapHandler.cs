// Stands in for the lobby's level map. It keeps how often a QA level change moved it on.
public class MapHandler : MonoSingleton<MapHandler>
{
	public int hackedLevelUps;

	public void HandleHackedLevelUp()
	{
		hackedLevelUps++;
	}
}
