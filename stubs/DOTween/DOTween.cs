// Stand-in for DOTween's (DG.Tweening) DOTween static class and its tween manager, plain: keeps the
// list of running tweens and advances them once per frame from the engine's Tick hook.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> sTweens = new List<Tween>();
        private static bool sHooked;

        public static DG.Tweening.Sequence Sequence()
        {
            return new DG.Tweening.Sequence();
        }

        public static int KillAll(bool complete = false)
        {
            Tween[] copy = sTweens.ToArray();
            int count = 0;
            foreach (Tween t in copy) {
                if (t.isActive) {
                    t.Kill(complete);
                    count++;
                }
            }
            return count;
        }

        internal static void Register(Tween t)
        {
            Ensure();
            sTweens.Add(t);
        }

        // Removes a tween from the running list and marks it (and its nested tweens) killed.
        internal static void Unregister(Tween t)
        {
            t.isActive = false;
            sTweens.Remove(t);
            DG.Tweening.Sequence s = t as DG.Tweening.Sequence;
            if (s != null) {
                s.DeactivateChildren();
            }
        }

        // Applies an action to the running top-level tweens whose target is the given object.
        internal static int ForTarget(object target, Func<Tween, bool> action)
        {
            Tween[] copy = sTweens.ToArray();
            int count = 0;
            foreach (Tween t in copy) {
                if (t.isActive && ReferenceEquals(t.target, target) && action(t)) {
                    count++;
                }
            }
            return count;
        }

        private static void Ensure()
        {
            if (sHooked) {
                return;
            }
            sHooked = true;
            EngineHooks.Tick += Update;
            EngineHooks.Reset += Clear;
        }

        private static void Update()
        {
            if (sTweens.Count == 0) {
                return;
            }
            // Tweens created or killed by callbacks during this pass: the copy keeps the pass stable,
            // new tweens start on the next update.
            Tween[] copy = sTweens.ToArray();
            foreach (Tween t in copy) {
                if (!t.isActive || !t.isPlaying) {
                    continue;
                }
                if (t.TargetDestroyed()) {
                    Unregister(t);
                    continue;
                }
                float dt = t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
                bool done = t.GotoElapsed(t.elapsed + dt, false);
                if (!t.isActive || !done) {
                    continue;
                }
                t.FireComplete();
                Unregister(t);
            }
        }

        private static void Clear()
        {
            foreach (Tween t in sTweens) {
                t.isActive = false;
            }
            sTweens.Clear();
        }
    }
}
