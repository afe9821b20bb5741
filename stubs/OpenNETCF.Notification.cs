// Stand-in for OpenNETCF.WindowsCE.Notification, the device's notification store. Here it is
// kept in the process: notifications are stored and cleared, and the device that would start
// the program at the given time is not there.
using System;
using System.Collections.Generic;

namespace OpenNETCF.WindowsCE.Notification
{
    public enum NotificationType
    {
        Time
    }

    public enum NotificationAction
    {
        Vibrate
    }

    public class UserNotificationTrigger
    {
        public string Application { get; set; }
        public string Arguments { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public NotificationType Type { get; set; }
    }

    public class UserNotification
    {
        public NotificationAction Action { get; set; }
    }

    /// <summary>
    /// One stored notification: what starts it and what it does.
    /// </summary>
    public class UserNotificationInfo
    {
        public UserNotificationTrigger UserNotificationTrigger { get; set; }
        public UserNotification UserNotification { get; set; }
    }

    public static class Notify
    {
        private static Dictionary<int, UserNotificationInfo> store = new Dictionary<int, UserNotificationInfo>();
        private static int lastHandle = 0;

        public static int SetUserNotification(UserNotificationTrigger trigger, UserNotification notification)
        {
            lock (store)
            {
                UserNotificationInfo info = new UserNotificationInfo();
                info.UserNotificationTrigger = trigger;
                info.UserNotification = notification;
                store[++lastHandle] = info;
                return lastHandle;
            }
        }

        public static int[] GetUserNotificationHandles()
        {
            lock (store)
            {
                return new List<int>(store.Keys).ToArray();
            }
        }

        /// <summary>
        /// Throws ArgumentException for a handle that is not stored.
        /// </summary>
        public static UserNotificationInfo GetUserNotification(int handle)
        {
            lock (store)
            {
                UserNotificationInfo info;
                if (!store.TryGetValue(handle, out info))
                    throw new ArgumentException("No notification with handle " + handle);
                return info;
            }
        }

        public static bool ClearUserNotification(int handle)
        {
            lock (store)
            {
                return store.Remove(handle);
            }
        }

        /// <summary>
        /// Marks the application's notifications whose time has passed as handled, which removes
        /// them from the store.
        /// </summary>
        public static void HandleAppNotifications(string application)
        {
            lock (store)
            {
                foreach (int handle in new List<int>(store.Keys))
                {
                    UserNotificationTrigger trigger = store[handle].UserNotificationTrigger;
                    if (trigger.Application == application && trigger.EndTime < DateTime.Now)
                        store.Remove(handle);
                }
            }
        }
    }
}
