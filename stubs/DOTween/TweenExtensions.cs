// Stand-in for DOTween's (DG.Tweening) TweenExtensions, plain: Kill on a tween.
using System;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        // complete=true first sends the tween to its end and fires onComplete (not for infinite loops).
        // Nested tweens are controlled by their sequence only.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.isActive || t.isSequenced) {
                return;
            }
            if (complete && t.loops >= 0 && !t.TargetDestroyed()) {
                t.GotoElapsed(t.FullDuration, false);
                if (!t.isActive) {
                    return;
                }
                t.FireComplete();
            }
            DOTween.Unregister(t);
        }
    }
}
