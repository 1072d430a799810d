/// <summary>
/// The game's application: the player, the configuration and the API client, reached statically.
/// </summary>
public class App
{
	public static Player Player = new Player();
	public static AppConfiguration Configuration = new AppConfiguration();
	public static ApiRequester ApiRequester = new ApiRequester();
}
