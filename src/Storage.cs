/// <summary>
/// The data the game keeps from its server between runs.
/// </summary>
public class Storage
{
	public Knobs getKnobs()
	{
		return new Knobs();
	}
}
