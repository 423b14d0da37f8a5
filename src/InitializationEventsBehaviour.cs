/*
 * Lets a button fire one ICoreLoopEvents method picked in the ButtonBehaviour dropdown; only
 * OnCoreLoop_Awake does anything, forwarding to LifeCycleManager.Instance.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using LorvaTor;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using Sirenix.Utilities;

public class InitializationEventsBehaviour : ButtonBehaviour, LorvaTor.ICoreLoopEvents
{

    #region GameEventsInterface
    protected override MethodInfo[] EventMethods { get { return typeof(LorvaTor.ICoreLoopEvents).GetMethods(); } }

    //ICoreLoopEvents
    public virtual void OnCoreLoop_Awake() { Debug.LogError("SSSS"); LifeCycleManager.Instance.OnCoreLoop_Awake(); }
    /// <summary>
    /// The remaining callbacks are empty and virtual, left for subclasses to fill.
    /// </summary>
    public virtual void OnCoreLoop_Start() { }
    public virtual void OnCoreLoop_End() { }
    public virtual void OnCoreLoop_Update() { }
    public virtual void OnCoreLoop_FixedUpdate() { }

    #endregion
}
