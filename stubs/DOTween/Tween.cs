// Stand-in for DOTween's (DG.Tweening) Tween base class and Tweener, plain: a tween holds its
// timing state (elapsed time, loops, ease, pause, update type) and is advanced by DOTween.Update.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal const double TimeEpsilon = 1e-6;

        public TweenCallback onComplete;

        internal object target;
        internal float duration;
        internal Ease easeType;
        internal bool isIndependentUpdate;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal bool isActive = true;
        internal bool isPlaying = true;
        internal bool isSequenced;
        internal bool started;
        internal bool completed;
        internal double elapsed;

        internal Tween()
        {
            DOTween.Register(this);
        }

        // Reads the start values; called once, on the first update that moves the tween.
        internal abstract void Startup();

        // Applies the state at a position inside one loop (0..duration).
        internal abstract void ApplyPosition(float position);

        // Full time of all loops (infinite loops count as one inside a sequence or on completion).
        internal double FullDuration {
            get { return (double)duration * (loops < 0 ? 1 : loops); }
        }

        internal bool TargetDestroyed()
        {
            UnityEngine.Object o = target as UnityEngine.Object;
            return !(o is null) && o == null;
        }

        // Moves the tween to the total elapsed time t; returns true when all loops are done.
        // Time is summed in double with a tiny tolerance so that n frames of d/n seconds end the tween.
        internal bool GotoElapsed(double t, bool infiniteAsOne)
        {
            if (!started) {
                started = true;
                Startup();
            }
            elapsed = t;
            bool finite = loops >= 0 || infiniteAsOne;
            bool complete = duration <= 0f || (finite && t >= FullDuration - TimeEpsilon);
            float position;
            if (complete) {
                int lastLoop = (loops < 1 ? 1 : loops) - 1;
                position = (loopType == LoopType.Yoyo && lastLoop % 2 == 1) ? 0f : duration;
            } else {
                int loop = (int)Math.Floor(t / duration);
                position = (float)(t - (double)loop * duration);
                if (loopType == LoopType.Yoyo && loop % 2 == 1) {
                    position = duration - position;
                }
            }
            ApplyPosition(position);
            return complete;
        }

        // Fires onComplete once (callback errors are logged, as DOTween's safe mode does).
        internal void FireComplete()
        {
            if (completed) {
                return;
            }
            completed = true;
            InvokeSafe(onComplete);
        }

        internal static void InvokeSafe(TweenCallback callback)
        {
            if (callback == null) {
                return;
            }
            try {
                callback();
            } catch (Exception e) {
                Debug.LogWarning("An error inside a tween callback was taken care of: " + e);
            }
        }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener(object target, float duration)
        {
            this.target = target;
            this.duration = duration;
            easeType = Ease.OutQuad;
        }
    }

    // A tweener over one value read by a getter and written by a setter.
    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly Func<T> mGetter;
        private readonly Action<T> mSetter;
        private readonly Func<T, T, float, T> mLerp;
        private readonly T mEndValue;
        private T mStartValue;

        internal ValueTweener(object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
            : base(target, duration)
        {
            mGetter = getter;
            mSetter = setter;
            mEndValue = endValue;
            mLerp = lerp;
        }

        internal override void Startup()
        {
            mStartValue = mGetter();
        }

        internal override void ApplyPosition(float position)
        {
            float f = duration > 0f ? EaseCurve.Evaluate(easeType, position / duration) : 1f;
            mSetter(f >= 1f ? mEndValue : mLerp(mStartValue, mEndValue, f));
        }
    }
}
