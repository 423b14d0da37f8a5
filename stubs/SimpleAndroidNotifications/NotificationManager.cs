// Stand-in for the Simple Android Notifications plugin's Assets.SimpleAndroidNotifications.NotificationManager, plain:
// the device's notification scheduler. It prints each notification it is asked to schedule or cancel and keeps the
// ids of those pending; nothing is shown (the program runs in the foreground).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications {
    public static class NotificationManager {
        static int s_NextId = 1;
        static readonly HashSet<int> s_Pending = new HashSet<int>();

        static NotificationManager() {
            EngineHooks.Reset += () => { s_NextId = 1; s_Pending.Clear(); };
        }

        // Returns the id that Cancel takes.
        public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell) {
            int id = s_NextId++;
            s_Pending.Add(id);
            Debug.Log(string.Format(CultureInfo.InvariantCulture, "[Notifications] #{0} scheduled in {1:0.##} s: \"{2}\" \"{3}\" (icon {4})",
                id, delay.TotalSeconds, title, message, smallIcon));
            return id;
        }

        public static void Cancel(int id) {
            bool wasPending = s_Pending.Remove(id);
            Debug.Log("[Notifications] #" + id + (wasPending ? " cancelled" : " cancel: not pending"));
        }

        public static void CancelAll() {
            s_Pending.Clear();
            Debug.Log("[Notifications] all cancelled");
        }
    }
}
