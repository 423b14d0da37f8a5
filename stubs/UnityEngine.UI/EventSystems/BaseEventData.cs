// Stand-in for uGUI's UnityEngine.EventSystems.BaseEventData, plain: event data sent by a (possibly null) EventSystem.
namespace UnityEngine.EventSystems {
    public class BaseEventData {
        public BaseEventData(EventSystem eventSystem) {
        }
    }
}
