/*
 * INotification on Android, through the Simple Android Notifications plugin: Schedule takes its
 * delay in seconds, and the notification's large icon is the app's icon.
 */
using System;
using Assets.SimpleAndroidNotifications;
using UnityEngine;

namespace LorvaTor
{
    public class AndroidNotification : INotification
    {
        /// <summary>
        /// The plugin needs no setup before the first notification.
        /// </summary>
        public void Init()
        {
        }

        public int Schedule(float i_Delay, string i_Title, string i_Body, Color smallIconColor, string LargeIcon = "", NotificationIcon smallIcon = NotificationIcon.Bell)
        {
            return NotificationManager.SendWithAppIcon(TimeSpan.FromSeconds(i_Delay), i_Title, i_Body, smallIconColor, smallIcon);
        }

        public void Cancel(int i_ID)
        {
            NotificationManager.Cancel(i_ID);
        }

        public void CancelAll()
        {
            NotificationManager.CancelAll();
        }
    }
}
