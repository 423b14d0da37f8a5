/*
 * During the Init step, registers this object with the HUD manager stored in
 * Managers.Instance.Global.HUD. The AppLaunch step does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using LorvaTor;

public class HUDRefs : LifeCycleAttacher, IInitializationEvents
{
    public Transform HUDParent;

    protected override int GetExecutionOrder()
    {
        return -400;
    }

    private HUDManager HUDManager
    {
        get
        {
            return Managers.Instance.Global.HUD;
        }
    }

    // ------------------------ IInitializationEvents methods -----------------

    public virtual void OnInit_AppLaunch()
    {

    }

    public virtual void OnInit_Init()
    {
        // Global.HUD must already be set here, or this assignment throws a NullReferenceException.
        HUDManager.HUDRefs = this;
    }
}
