/*
 * Schedules the game's local notifications through an INotification. The boot scene may set
 * Notification; when it is unset at app launch the device's own implementation is created
 * (AndroidNotification on Android; other platforms have none, so nothing is scheduled there).
 * ScheduleGift replaces the pending gift notification with one due when the gift is ready.
 */
using Assets.SimpleAndroidNotifications;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

namespace LorvaTor
{
    public class NotificationsManagerBase : LifeCycleAttacher, IInitializationEvents
    {
        [OdinSerialize, ShowInInspector]
        public INotification Notification;

        [BoxGroup("Gift")] public string GiftTitle = "Your gift is ready!";
        [BoxGroup("Gift")] public string GiftMessage = "Come back and claim it.";

        [ShowInInspector, ReadOnly]
        private int m_GiftNotificationID = -1;

        #region Init
        public virtual void OnInit_AppLaunch()
        {
            if (Notification == null)
                Notification = createPlatformNotification();
            if (Notification != null)
                Notification.Init();
        }

        public virtual void OnInit_Init() { }

        private static INotification createPlatformNotification()
        {
            if (Application.platform == RuntimePlatform.Android)
                return new AndroidNotification();
            return null;
        }
        #endregion

        #region Interface
        public void ScheduleGift(float i_MinutesFromNow)
        {
            if (Notification == null)
                return;

            if (m_GiftNotificationID >= 0)
                Notification.Cancel(m_GiftNotificationID);
            m_GiftNotificationID = Notification.Schedule(i_MinutesFromNow * 60f, GiftTitle, GiftMessage, Color.white, "", NotificationIcon.Star);
        }
        #endregion
    }
}
