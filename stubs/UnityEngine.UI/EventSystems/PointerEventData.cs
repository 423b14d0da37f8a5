// Stand-in for uGUI's UnityEngine.EventSystems.PointerEventData, plain: the data of a pointer event.
namespace UnityEngine.EventSystems {
    public class PointerEventData : BaseEventData {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) {
        }
    }
}
