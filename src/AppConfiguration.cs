/// <summary>
/// The game's configuration.
/// </summary>
public class AppConfiguration
{
	public AppConfig appConfig = new AppConfig();
}
