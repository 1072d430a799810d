// Stands in for the scratch cards feature. It keeps the QA switch that makes a card's scratching
// iterate through its outcomes.
public static class ScratchCardHandler
{
	public static bool toggleIter;
}
