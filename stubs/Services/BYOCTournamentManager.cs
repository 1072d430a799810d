// Stands in for the bring-your-own-coins tournaments. It keeps whether QA sped their clock up.
public class BYOCTournamentManager : MonoSingleton<BYOCTournamentManager>
{
	public bool spedUp;

	public void debugSpeedUpTourneys()
	{
		spedUp = true;
	}
}
