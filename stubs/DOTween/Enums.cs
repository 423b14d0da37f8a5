// Stand-in for DOTween's (DG.Tweening) TweenCallback delegate, Ease and LoopType enums, plain:
// only the ease types src uses (Linear) plus OutQuad, DOTween's default ease for tweeners.
using System;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutQuad
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    internal static class EaseCurve
    {
        // Maps a normalized time 0..1 to the eased progress 0..1.
        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f) {
                return 0f;
            }
            if (t >= 1f) {
                return 1f;
            }
            switch (ease) {
                case Ease.OutQuad:
                    return 1f - (1f - t) * (1f - t);
                default:
                    return t;
            }
        }
    }
}
