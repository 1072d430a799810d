/// <summary>
/// The build's settings: gamePathName prefixes the game's level names ("Generic_MainMenu").
/// </summary>
public class AppConfig
{
	public string gamePathName = "Generic";
}
