// Stand-in for Simple Android Notifications: scheduling and cancelling only write a log line.
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Bell }

    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;
        public string Title;
        public string Message;
        public string Ticker;
        public bool Sound;
        public bool Vibrate;
        public bool Light;
        public NotificationIcon SmallIcon;
        public Color SmallIconColor;
        public string LargeIcon;
    }

    public static class NotificationManager
    {
        /// <summary>
        /// Unlike the plugin, which schedules an Android notification, this stub only logs the
        /// request and returns p.Id.
        /// </summary>
        public static int SendCustom(NotificationParams p)
        {
            Debug.Log("Notification: #" + p.Id + " scheduled in " + p.Delay.TotalSeconds + " s: \"" + p.Title + "\" - " + p.Message);
            return p.Id;
        }

        public static void CancelAll()
        {
            Debug.Log("Notification: all cancelled");
        }
    }
}
