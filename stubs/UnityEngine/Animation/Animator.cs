// Stand-in for Unity's UnityEngine.Animator, plain: bool and int parameters stored for real; no
// state machine and no clips, as the clips are art, so a trigger is taken at once. Where the game
// needs a clip's animation events, the host gives the Animator a timed list per parameter
// (AddClipEvent): when SetTrigger, or SetBool to true, starts that clip, each event is sent after its
// time in scaled game time to the MonoBehaviours of the Animator's object with SendMessage, as
// Unity's animation events are; SetBool to false leaves the clip and drops its events still to come.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Animator : Behaviour {
        static readonly List<Animator> s_Playing = new List<Animator>();

        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> m_Ints = new Dictionary<string, int>();
        readonly List<ClipEvent> m_ClipEvents = new List<ClipEvent>();
        readonly List<PendingEvent> m_Pending = new List<PendingEvent>();
        float m_Clock;

        static Animator() {
            EngineHooks.Tick += TickAll;
            EngineHooks.Reset += () => s_Playing.Clear();
        }

        /// <summary>Host API: the clip that the trigger or bool 'parameter' starts sends 'functionName'
        /// (with 'stringParameter' when given) 'time' seconds after it starts.</summary>
        public void AddClipEvent(string parameter, float time, string functionName, string stringParameter = null) {
            m_ClipEvents.Add(new ClipEvent { parameter = parameter, time = time, function = functionName, argument = stringParameter });
        }

        public void SetBool(string name, bool value) {
            bool old;
            m_Bools.TryGetValue(name, out old);
            m_Bools[name] = value;
            if (value && !old) { StartClip(name); }
            else if (!value && old) { StopClip(name); }
        }

        public void SetInteger(string name, int value) { m_Ints[name] = value; }

        public int GetInteger(string name) {
            int value;
            return m_Ints.TryGetValue(name, out value) ? value : 0;
        }

        public void SetTrigger(string name) {
            // Without a state machine, the trigger is taken by its transition at once.
            StartClip(name);
        }

        /// <summary>Back to the default state (Unity's Rebind): the started clips stop.</summary>
        internal void Rebind() {
            m_Pending.Clear();
        }

        void StartClip(string parameter) {
            bool any = false;
            StopClip(parameter);
            foreach (ClipEvent e in m_ClipEvents) {
                if (e.parameter != parameter) { continue; }
                m_Pending.Add(new PendingEvent { clipEvent = e, dueAt = m_Clock + e.time });
                any = true;
            }
            if (any && !s_Playing.Contains(this)) { s_Playing.Add(this); }
        }

        void StopClip(string parameter) { m_Pending.RemoveAll(p => p.clipEvent.parameter == parameter); }

        static void TickAll() {
            foreach (Animator a in s_Playing.ToArray()) { a.Tick(Time.deltaTime); }
            s_Playing.RemoveAll(a => !IsAlive(a) || a.m_Pending.Count == 0);
        }

        void Tick(float dt) {
            if (!IsAlive(this) || gameObject == null || gameObject.m_IsAsset) { return; }
            // Unity resets an Animator whose object is deactivated; a disabled Animator only pauses.
            if (!gameObject.activeInHierarchy) { m_Pending.Clear(); return; }
            if (!enabled) { return; }
            m_Clock += dt;
            List<PendingEvent> due = m_Pending.Where(p => p.dueAt <= m_Clock + 1e-5f).OrderBy(p => p.dueAt).ToList();
            foreach (PendingEvent p in due) {
                if (!m_Pending.Contains(p)) { continue; }
                m_Pending.Remove(p);
                gameObject.SendMessage(p.clipEvent.function, p.clipEvent.argument);
                if (!IsAlive(this)) { return; }
            }
        }

        sealed class ClipEvent {
            internal string parameter;
            internal float time;
            internal string function;
            internal string argument;
        }

        sealed class PendingEvent {
            internal ClipEvent clipEvent;
            internal float dueAt;
        }
    }
}
