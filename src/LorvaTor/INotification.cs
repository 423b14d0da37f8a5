/*
 * Local notification scheduling: Schedule returns an int id that Cancel takes to remove that one
 * notification, and CancelAll removes them all.
 */
using Assets.SimpleAndroidNotifications;
using UnityEngine;

namespace LorvaTor
{
    public interface INotification
    {
        void Init();

        int Schedule(float i_Delay, string i_Title, string i_Body, Color smallIconColor, string LargeIcon = "", NotificationIcon smallIcon = NotificationIcon.Bell);

        void Cancel(int i_ID);

        void CancelAll();
    }
}
