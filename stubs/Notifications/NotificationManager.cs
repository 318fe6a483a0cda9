// Stands in for Assets.SimpleAndroidNotifications (plain stand-in): scheduled notifications are kept in
// NotificationManager.Scheduled and written to Debug.Log; nothing is shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
        Bell
    }

    public class ScheduledNotification
    {
        public int Id;
        public TimeSpan Delay;
    }

    public static class NotificationManager
    {
        public static readonly List<ScheduledNotification> Scheduled = new List<ScheduledNotification>();
        private static int _lastId;

        /// <summary>
        /// smallIconColor, smallIcon and silent are ignored here, though the plugin applies them to
        /// the notification.
        /// </summary>
        public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell, bool silent = false)
        {
            ScheduledNotification notification = new ScheduledNotification { Id = ++_lastId, Delay = delay };
            Scheduled.Add(notification);
            Debug.Log("Notification scheduled: in " + delay.TotalSeconds + "s \"" + title + "\" " + message);
            return notification.Id;
        }

        public static void CancelAll()
        {
            Scheduled.Clear();
        }
    }
}
