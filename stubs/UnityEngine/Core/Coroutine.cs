// Stand-in for Unity's UnityEngine.Coroutine: an iterator run by its MonoBehaviour. It runs to its
// first yield when started, then resumes as its yield instruction says (next frame, scaled or
// unscaled seconds, end of frame, a condition, a nested routine or an AsyncOperation). It stops
// with its object (destroyed or deactivated).
using System;
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Waits are polled by Ready during EngineLoop's Update and end-of-frame passes, and a yielded
    /// WaitForSecondsRealtime is timed here from unscaled frame time.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Phase { Now, Update, EndOfFrame }

        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal bool m_Done;
        object m_Wait;
        float m_WaitLeft;
        bool m_Started;
        int m_YieldFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }

        internal void Stop()
        {
            m_Done = true;
            m_Owner.m_Coroutines.Remove(this);
        }

        bool Ready(Phase phase)
        {
            object w = m_Wait;
            if (phase == Phase.Now) { return !m_Started; }
            if (w is WaitForEndOfFrame) { return phase == Phase.EndOfFrame; }
            if (phase == Phase.EndOfFrame || Time.frameCount <= m_YieldFrame) { return false; }
            if (w == null) { return true; }
            if (w is WaitForSeconds) { m_WaitLeft -= Time.deltaTime; return m_WaitLeft <= 0f; }
            if (w is WaitForSecondsRealtime) { m_WaitLeft -= Time.unscaledDeltaTime; return m_WaitLeft <= 0f; }
            if (w is Coroutine) { return ((Coroutine)w).m_Done; }
            if (w is AsyncOperation) { return ((AsyncOperation)w).isDone; }
            if (w is CustomYieldInstruction) { return !((CustomYieldInstruction)w).keepWaiting; }
            return true;
        }

        internal void Step(Phase phase)
        {
            if (m_Done || !Ready(phase)) { return; }
            m_Started = true;
            bool more;
            try
            {
                more = m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || m_Owner.m_Destroyed) { Stop(); return; }
            object current = m_Routine.Current;
            if (current is IEnumerator && !(current is CustomYieldInstruction))
            {
                current = m_Owner.StartCoroutine((IEnumerator)current);
            }
            m_Wait = current;
            m_YieldFrame = Time.frameCount;
            if (current is WaitForSeconds) { m_WaitLeft = ((WaitForSeconds)current).m_Seconds; }
            if (current is WaitForSecondsRealtime) { m_WaitLeft = ((WaitForSecondsRealtime)current).m_Seconds; }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSecondsRealtime(float time) { m_Seconds = time; }
        /// <summary>
        /// Always false in this stub; Unity's version keeps waiting until the real time has passed.
        /// </summary>
        public override bool keepWaiting { get { return false; } }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return !m_Predicate(); } }
    }

    /// <summary>
    /// Only isDone exists in this stub; Unity's AsyncOperation also reports progress and raises a
    /// completed event.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
