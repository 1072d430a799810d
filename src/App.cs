/// <summary>
/// The running app: the player's data and the build's configuration.
/// </summary>
public static class App
{
	public static Player Player = new Player();
	public static AppConfiguration Configuration = new AppConfiguration();
}
