/// <summary>
/// The screens the navigation history records.
/// </summary>
public enum ScreenType
{
	ClubScene
}
