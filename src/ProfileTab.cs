/// <summary>
/// The tabs of a profile screen.
/// </summary>
public enum ProfileTab
{
	Profile,
	WallPost
}
