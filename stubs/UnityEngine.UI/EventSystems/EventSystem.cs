// Stand-in for uGUI's UnityEngine.EventSystems.EventSystem, plain: the type that event data names as its sender (the
// host delivers pointer events itself, with none).
namespace UnityEngine.EventSystems {
    public class EventSystem : UIBehaviour {
    }
}
