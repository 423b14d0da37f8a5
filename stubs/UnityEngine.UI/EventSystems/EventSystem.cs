// Stand-in for uGUI's UnityEngine.EventSystems.EventSystem, plain: a component; current is the first enabled one.
using System.Collections.Generic;

namespace UnityEngine.EventSystems {
    public class EventSystem : UIBehaviour {
        private static readonly List<EventSystem> s_EventSystems = new List<EventSystem>();

        static EventSystem() {
            EngineHooks.Reset += () => s_EventSystems.Clear();
        }

        public static EventSystem current {
            get { return s_EventSystems.Count > 0 ? s_EventSystems[0] : null; }
            set {
                int index = s_EventSystems.IndexOf(value);
                if (index > 0) {
                    s_EventSystems.RemoveAt(index);
                    s_EventSystems.Insert(0, value);
                }
            }
        }

        protected override void OnEnable() {
            base.OnEnable();
            s_EventSystems.Add(this);
        }

        protected override void OnDisable() {
            s_EventSystems.Remove(this);
            base.OnDisable();
        }
    }
}
