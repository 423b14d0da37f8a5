// Stand-in for uGUI's UnityEngine.EventSystems.PointerEventData, plain: the screen position of a pointer event.
namespace UnityEngine.EventSystems {
    public class PointerEventData : BaseEventData {
        public Vector2 position { get; set; }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) {
        }
    }
}
