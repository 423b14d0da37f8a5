// Stand-in for DOTween's (DG.Tweening) TweenSettingsExtensions, plain: chained setters for ease,
// update type, loops, completion callback and Sequence building.
using System;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null && t.isActive) {
                t.easeType = ease;
            }
            return t;
        }

        // true: advances with Time.unscaledDeltaTime (ignores timeScale); false: Time.deltaTime.
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null && t.isActive) {
                t.isIndependentUpdate = isIndependentUpdate;
            }
            return t;
        }

        // loops: -1 plays forever. Not applied to a Sequence (see Sequence).
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null && t.isActive && !t.started && !(t is Sequence)) {
                t.loops = loops < -1 ? -1 : (loops == 0 ? 1 : loops);
                t.loopType = loopType;
            }
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.isActive) {
                t.onComplete = action;
            }
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s != null && s.isActive) {
                s.AddTween(t);
            }
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (s != null && s.isActive) {
                s.AddCallback(callback);
            }
            return s;
        }
    }
}
