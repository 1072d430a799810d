// Stand-in for the game's chain bonus (a purchase bonus offered in the store's chain bonus window). It
// keeps only whether the bonus is on.
public static class ChainBonusHandler
{
	public static bool isBonusEnabled;
}
