/****************************************************************************
 * Handles the UI of the HUD.                                               *
*****************************************************************************/

using UnityEngine;
using Sirenix.OdinInspector;
namespace LorvaTor
{
    /// <summary>
    /// Shows or hides the whole HUD by switching the game object of HUDRefs.HUDParent on or off;
    /// the lifecycle and init hooks are empty for subclasses to fill.
    /// </summary>
    public class HUDManagerBase : LifeCycleAttacher, ICoreLoopEvents, IInitializationEvents
    {
        /// <summary>
        /// Must be assigned before Show or Hide runs, because both reach through it to HUDParent.
        /// </summary>
        [ReadOnly]
        public HUDRefs HUDRefs;

        #region Initial
        protected override int GetExecutionOrder()
        {
            return -2000;
        }
        #endregion
        #region Show/Hide
        public virtual void Show()
        {
            HUDRefs.HUDParent.gameObject.SetActive(true);
        }
        public virtual void Hide()
        {
            HUDRefs.HUDParent.gameObject.SetActive(false);
        }
        #endregion
        #region Init
        /// <summary>
        /// Left empty so subclasses override only the hooks they need.
        /// </summary>
        public virtual void OnInit_AppLaunch() { }
        public virtual void OnInit_Init() { }
        #endregion

        #region CoreLoop
        public virtual void OnCoreLoop_Awake() { }
        public virtual void OnCoreLoop_Start() { }
        public virtual void OnCoreLoop_End() { }
        public virtual void OnCoreLoop_Update() { }
        public virtual void OnCoreLoop_FixedUpdate() { }
        #endregion
    }
}
