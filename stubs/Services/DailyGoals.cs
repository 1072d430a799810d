// Stands in for the daily goals feature (a day's set of goals in tiers, and its popup). It keeps the day,
// the goal set and what was completed, as the QA hooks change them.
using UnityEngine;

public class DailyGoalsManager : MonoSingleton<DailyGoalsManager>
{
	public int day;
	/// <summary>Which set of the day's goals is up (0: the day's first).</summary>
	public int goalSet;
	/// <summary>Whether the goals up include the email goal.</summary>
	public bool withEmailGoal;
	public int tiersCompleted;
	public int goalsCompleted;
	/// <summary>The day ends in moments.</summary>
	public bool almostNewDay;

	public void QAHACKNewDay()
	{
		day++;
		goalSet = 0;
		tiersCompleted = 0;
		goalsCompleted = 0;
		almostNewDay = false;
	}

	public void QAHACKNextGoals(bool withEmail)
	{
		goalSet++;
		withEmailGoal = withEmail;
	}

	public void QAHACKCompleteATier()
	{
		tiersCompleted++;
	}

	public void QAHACKCompleteARandomGoal()
	{
		goalsCompleted++;
	}

	public void QAHACKAlmostNewDay()
	{
		almostNewDay = true;
	}
}

/// <summary>The daily goals window.</summary>
public class DailyGoalsPopup : MonoBehaviour
{
}
