// Stand-in for Unity's UnityEngine.MonoBehaviour: coroutines and Invoke by method name, run by the
// stand-in's frame loop (EngineLoop), which also sends the Unity messages found by name.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
        internal readonly List<InvokeTimer> m_Invokes = new List<InvokeTimer>();

        /// <summary>
        /// Starts even on an inactive object here; Unity logs an error and does not start the
        /// routine.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(this, routine);
            m_Coroutines.Add(c);
            c.Step(Coroutine.Phase.Now);
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in m_Coroutines.ToArray()) { if (c.m_Routine == routine) { c.Stop(); } }
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) { routine.Stop(); }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in m_Coroutines.ToArray()) { c.Stop(); }
        }

        public void Invoke(string methodName, float time)
        {
            m_Invokes.Add(new InvokeTimer { m_Method = methodName, m_Remaining = time });
        }

        public void CancelInvoke(string methodName)
        {
            m_Invokes.RemoveAll(i => i.m_Method == methodName);
        }

        internal void TickInvokes(float dt)
        {
            if (m_Invokes.Count == 0) { return; }
            foreach (InvokeTimer timer in m_Invokes.ToArray())
            {
                timer.m_Remaining -= dt;
                if (timer.m_Remaining > 0f || !m_Invokes.Contains(timer)) { continue; }
                m_Invokes.Remove(timer);
                // A name with no matching method does nothing here; Unity logs that the Invoke
                // could not be called.
                Messages.Call(this, timer.m_Method, null);
                if (m_Destroyed) { return; }
            }
        }

        internal class InvokeTimer
        {
            internal string m_Method;
            internal float m_Remaining;
        }
    }
}
