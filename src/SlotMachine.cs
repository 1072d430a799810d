using System.Collections.Generic;

/// <summary>
/// A slot machine's spin state: the tokens (free spins, bonus games) still to be played, in order.
/// </summary>
public class SlotMachine
{
	public enum SpinType
	{
		NORMAL,
		FREESPIN,
		BONUS
	}

	public List<SpinType> tokens = new List<SpinType>();

	/// <summary>The kind of the next spin: the first token, else a normal spin.</summary>
	public SpinType NextToken()
	{
		return tokens.Count > 0 ? tokens[0] : SpinType.NORMAL;
	}

	public int GetTokenCount(SpinType type)
	{
		return tokens.FindAll(token => token == type).Count;
	}
}
