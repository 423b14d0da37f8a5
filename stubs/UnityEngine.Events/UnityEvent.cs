// Stand-in for Unity's UnityEngine.Events.UnityEvent (core module), plain: runtime listeners added, removed and invoked
// in the order they were added. Exceptions from a listener propagate to the caller of Invoke.
namespace UnityEngine.Events {
    [System.Serializable]
    public class UnityEvent : UnityEventBase {
        public UnityEvent() {
        }

        public void AddListener(UnityAction call) {
            AddDelegate(call);
        }

        public void RemoveListener(UnityAction call) {
            RemoveDelegate(call);
        }

        public void Invoke() {
            foreach (System.Delegate d in PrepareInvoke()) {
                ((UnityAction)d)();
            }
        }
    }
}
