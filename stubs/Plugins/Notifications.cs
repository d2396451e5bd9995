// Stand-in for Simple Android Notifications' NotificationManager: scheduled notices are recorded and printed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public static class NotificationManager
    {
        public class Notice
        {
            public TimeSpan Delay;
            public string Title, Message;
        }

        // Scheduled notices; CancelAll and EngineHost.Reset clear them.
        public static readonly List<Notice> Scheduled = new List<Notice>();

        static NotificationManager()
        {
            EngineHost.Resetting += () => Scheduled.Clear();
        }

        // smallIcon is one of the game's own NotificationIcon values.
        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, Enum smallIcon, bool silent)
        {
            Scheduled.Add(new Notice { Delay = delay, Title = title, Message = message });
            Console.WriteLine("[notice] +" + delay + " " + title + ": " + message);
        }

        public static void CancelAll()
        {
            Scheduled.Clear();
        }
    }
}
