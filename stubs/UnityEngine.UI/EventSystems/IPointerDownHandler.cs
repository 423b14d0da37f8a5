// Stand-in for uGUI's UnityEngine.EventSystems.IPointerDownHandler, plain: receives pointer-down events.
namespace UnityEngine.EventSystems {
    public interface IPointerDownHandler : IEventSystemHandler {
        void OnPointerDown(PointerEventData eventData);
    }
}
