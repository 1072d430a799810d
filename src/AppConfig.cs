/// <summary>
/// Settings of this game build.
/// </summary>
public class AppConfig
{
	/// <summary>The game's folder and scene prefix, e.g. "Generic" loads "Generic_MainMenu".</summary>
	public string gamePathName = "Generic";
}
