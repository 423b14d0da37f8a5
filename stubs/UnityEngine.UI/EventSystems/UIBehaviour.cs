// Stand-in for uGUI's UnityEngine.EventSystems.UIBehaviour, plain: the MonoBehaviour base of the UI components; the
// engine calls its OnEnable/OnDisable messages by reflection like any MonoBehaviour's.
namespace UnityEngine.EventSystems {
    public abstract class UIBehaviour : MonoBehaviour {
        protected virtual void OnEnable() {
        }

        protected virtual void OnDisable() {
        }

        public virtual bool IsActive() {
            return isActiveAndEnabled;
        }
    }
}
