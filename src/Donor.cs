/// <summary>
/// A player who donated credits to this player: name, avatar sprite, Facebook id and the amount.
/// </summary>
public class Donor : IProfileCellData
{
	public string name;
	public string fbid;
	public decimal donation;

	public string Avatar { get; set; }
}
