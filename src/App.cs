/// <summary>
/// The running app: the player's data, the build's configuration and the API client.
/// </summary>
public static class App
{
	public static Player Player = new Player();
	public static AppConfiguration Configuration = new AppConfiguration();
	public static ApiRequester ApiRequester = new ApiRequester();
}
