/// <summary>
/// A message on a club's wall (the club chat).
/// </summary>
public class ClubWallPost
{
	public string author;
	public string message;
}
