// Stands in for the Android Java class com.pririto.helpers.ActivityHelper, which the game reaches
// through AndroidJavaClass (the engine stand-in calls this C# class of the same full name). It answers
// the build's GitHub log, which a test sets.
namespace com.pririto.helpers
{
	public class ActivityHelper
	{
		public static string gitHubLog = string.Empty;

		static readonly ActivityHelper current = new ActivityHelper();

		public static ActivityHelper instance()
		{
			return current;
		}

		public string getGitHubLog()
		{
			return gitHubLog;
		}
	}
}
