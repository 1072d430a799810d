/// <summary>
/// The game's UIButton.
/// </summary>
public class UIButtonLog : UIButton
{
}
