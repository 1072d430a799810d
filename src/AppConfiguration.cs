/// <summary>
/// The build's configuration, as App.Configuration holds it.
/// </summary>
public class AppConfiguration
{
	public AppConfig appConfig = new AppConfig();
}
