/*
 * A behaviour whose enable work waits for the framework: Init runs once, at Awake;
 * Late_OnEnable runs when the object is enabled once LifeCycleManager is initialised (at once
 * when it already is, else when the core loop starts), and Late_OnDisable undoes it when the
 * object is disabled. Each Late_OnEnable is matched by one Late_OnDisable.
 */
namespace LorvaTor
{
    public abstract class LateBehaviour : LifeCycleAttacher, ICoreLoopEvents
    {
        private bool m_IsLateEnabled;

        #region Unity
        protected virtual void Awake()
        {
            Init();
        }

        public override void OnEnable()
        {
            base.OnEnable();
            if (LifeCycleManager.Instance != null && LifeCycleManager.Instance.IsInit)
                lateEnable();
        }

        public override void OnDisable()
        {
            if (m_IsLateEnabled)
            {
                m_IsLateEnabled = false;
                Late_OnDisable();
            }
            base.OnDisable();
        }
        #endregion

        private void lateEnable()
        {
            if (m_IsLateEnabled)
                return;
            m_IsLateEnabled = true;
            Late_OnEnable();
        }

        #region Virtual
        protected virtual void Init() { }
        protected virtual void Late_OnEnable() { }
        protected virtual void Late_OnDisable() { }
        #endregion

        #region CoreLoop
        public virtual void OnCoreLoop_Awake() { }
        public virtual void OnCoreLoop_Start() { lateEnable(); }
        public virtual void OnCoreLoop_End() { }
        public virtual void OnCoreLoop_Update() { }
        public virtual void OnCoreLoop_FixedUpdate() { }
        #endregion
    }
}
