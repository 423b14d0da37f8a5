// Stand-in for uGUI's UnityEngine.EventSystems.BaseEventData, plain: event data bound to the (possibly null) EventSystem
// that sent it.
namespace UnityEngine.EventSystems {
    public class BaseEventData {
        private readonly EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem) {
            m_EventSystem = eventSystem;
        }
    }
}
