// Stand-in for Unity's UnityEngine.Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        internal bool m_Awoken;

        public Behaviour() { m_Awoken = !(this is MonoBehaviour); }

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) { return; }
                m_Enabled = value;
                if (m_GameObject != null && !m_GameObject.m_IsAsset) { EngineLoop.EnabledChanged(this); }
            }
        }

        /// <summary>
        /// Unity's isActiveAndEnabled also waits until OnEnable has run; this stub checks only the
        /// flag and activeInHierarchy.
        /// </summary>
        public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }
    }
}
