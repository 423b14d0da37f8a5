// Stand-in for uGUI's UnityEngine.EventSystems.IEventSystemHandler, plain: marker base of the event handler interfaces.
namespace UnityEngine.EventSystems {
    public interface IEventSystemHandler {
    }
}
