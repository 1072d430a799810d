/// <summary>A symbol of the Blazing Factory machine's reel strips.</summary>
public class BlazingSymbol
{
	public string symbol;
}
