// Stand-in for uGUI's UnityEngine.EventSystems.IPointerClickHandler, plain: receives pointer-click events.
namespace UnityEngine.EventSystems {
    public interface IPointerClickHandler : IEventSystemHandler {
        void OnPointerClick(PointerEventData eventData);
    }
}
