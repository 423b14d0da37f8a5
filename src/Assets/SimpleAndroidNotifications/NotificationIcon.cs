/*
 * Small icons for notifications, each given an explicit value from 0 to 5, so reordering members
 * keeps the numbers.
 */
namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// An enum that defines the icon to be used with the notification.
    /// </summary>
    public enum NotificationIcon
    {
        Bell = 0,
        Clock = 1,
        Event = 2,
        Heart = 3,
        Message = 4,
        Star = 5,
    }
}
