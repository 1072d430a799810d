// Stands in for the achievement-based levels (a level is finished by completing its achievements). It
// keeps the achievement level reached.
public static class AchievementLevelingManager
{
	public static int level;

	public static void CompleteLevel()
	{
		level++;
	}

	public static void ResetLevel()
	{
		level = 0;
	}
}
