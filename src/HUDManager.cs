/*
 * After the base start step, registers itself as Managers.Instance.Global.HUD.
 */
using LorvaTor;
using UnityEngine;
using UnityEngine.UI;

public class HUDManager : HUDManagerBase
{
    public override void OnCoreLoop_Start()
    {
        base.OnCoreLoop_Start();
        Managers.Instance.Global.HUD = this;
    }
}
