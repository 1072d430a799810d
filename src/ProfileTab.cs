public enum ProfileTab
{
	WallPost
}
