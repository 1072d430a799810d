/// <summary>
/// A CountUpLabel told the number format with each amount. TickTo counts to the amount either way;
/// TickUpOnly counts only upward and shows a lower amount at once.
/// </summary>
public class TickUpLabel : CountUpLabel
{
	public enum TickOptions
	{
		TickUpOnly,
		TickTo
	}

	private decimal lastAmount;

	public void TickTo(decimal amount, string numberFormat, TickOptions options)
	{
		format = numberFormat;
		if (options == TickOptions.TickUpOnly && amount < lastAmount)
		{
			float countSeconds = duration;
			duration = 0f;
			SetText(amount);
			duration = countSeconds;
		}
		else
		{
			SetText(amount);
		}
		lastAmount = amount;
	}
}
