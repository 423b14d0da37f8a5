// Stand-in for uGUI's UnityEngine.EventSystems.IPointerUpHandler, plain: receives pointer-up events.
namespace UnityEngine.EventSystems {
    public interface IPointerUpHandler : IEventSystemHandler {
        void OnPointerUp(PointerEventData eventData);
    }
}
