/*
 * Overrides OnInit_AppLaunch only to call the base, so it behaves like NotificationsManagerBase.
 */
using LorvaTor;
using UnityEngine;

public class NotificationsManager : NotificationsManagerBase
{
    public override void OnInit_AppLaunch()
    {
        base.OnInit_AppLaunch();
    }
}
