// Stand-in for Unity's UnityEngine.Events.UnityEventBase (core module), plain: holds the runtime listeners of an event
// (there are no serialized, persistent listeners here).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events {
    [Serializable]
    public abstract class UnityEventBase {
        internal List<Delegate> m_Listeners = new List<Delegate>();

        internal void AddDelegate(Delegate d) {
            if (d != null) {
                m_Listeners.Add(d);
            }
        }

        // Removes every registered listener equal to d (same target and method).
        internal void RemoveDelegate(Delegate d) {
            if (d != null) {
                m_Listeners.RemoveAll(x => x.Equals(d));
            }
        }

        // Listeners are invoked over a copy, so listeners added or removed while invoking take effect next time.
        internal Delegate[] PrepareInvoke() {
            return m_Listeners.ToArray();
        }

        public void RemoveAllListeners() {
            m_Listeners.Clear();
        }
    }
}
