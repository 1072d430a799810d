// Stands in for the native local-notifications plugin and the game's scheduler of notifications. The
// plugin keeps the notifications posted; the scheduler keeps whether QA scheduled its test ones.
using System;
using System.Collections.Generic;

namespace pririto.plugins
{
	public enum NotificationType
	{
		BONUS_CREDITS,
		VIP_FRIDAY
	}

	public static class LocalNotificationsPlugin
	{
		public class LocalNotification
		{
			public NotificationType type;
			public DateTime fireDate;
			public string title;
			public string message;
			public Dictionary<string, object> userInfo;
		}

		public static readonly List<LocalNotification> posted = new List<LocalNotification>();

		public static void PostNotification(NotificationType type, DateTime fireDate, string title, Dictionary<string, object> userInfo)
		{
			PostNotification(type, fireDate, title, null, userInfo);
		}

		public static void PostNotification(NotificationType type, DateTime fireDate, string title, string message, Dictionary<string, object> userInfo)
		{
			posted.Add(new LocalNotification { type = type, fireDate = fireDate, title = title, message = message, userInfo = userInfo });
		}
	}
}

public static class ScheduleNotificationManager
{
	public static bool hackedScheduled;
	public static bool hackedMachinesScheduled;

	public static void ScheduleHackedNotifications()
	{
		hackedScheduled = true;
	}

	public static void ScheduleHackedMachinNotifications()
	{
		hackedMachinesScheduled = true;
	}
}
