// Stand-in for Unity's UnityEngine.Events.UnityEvent, UnityEvent<T0> and UnityEvent<T0, T1> (core module), plain:
// runtime listeners added, removed and invoked in the order they were added. Exceptions from a listener propagate to
// the caller of Invoke.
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

    [System.Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase {
        public void AddListener(UnityAction<T0> call) {
            AddDelegate(call);
        }
    }

    [System.Serializable]
    public abstract class UnityEvent<T0, T1> : UnityEventBase {
        public void AddListener(UnityAction<T0, T1> call) {
            AddDelegate(call);
        }

        public void Invoke(T0 arg0, T1 arg1) {
            foreach (System.Delegate d in PrepareInvoke()) {
                ((UnityAction<T0, T1>)d)(arg0, arg1);
            }
        }
    }
}
