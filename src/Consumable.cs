/// <summary>
/// The kinds of consumable; credits is the only one it lists.
/// </summary>
public enum Consumable
{
	credits
}
