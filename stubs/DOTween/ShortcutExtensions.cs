// Stand-in for DOTween's (DG.Tweening) shortcut extensions (core shortcuts plus the UI, Sprite and
// Audio modules), plain: each creates a tweener whose target is the component it animates. The start
// value is read on the tween's first update.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<Vector3>(target, () => target.position, v => target.position = v,
                endValue, duration, (a, b, f) => Snap(a + (b - a) * f, snapping));
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<float>(target, () => target.position.y, y => {
                Vector3 p = target.position;
                p.y = y;
                target.position = p;
            }, endValue, duration, (a, b, f) => Snap(a + (b - a) * f, snapping));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new ValueTweener<Vector3>(target, () => target.localScale, v => target.localScale = v,
                endValue, duration, (a, b, f) => a + (b - a) * f);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<Vector2>(target, () => target.sizeDelta, v => target.sizeDelta = v,
                endValue, duration, (a, b, f) => Snap(a + (b - a) * f, snapping));
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            return new ValueTweener<Color>(target, () => target.color, c => target.color = c,
                endValue, duration, (a, b, f) => a + (b - a) * f);
        }

        public static Tweener DOColor(this Text target, Color endValue, float duration)
        {
            return new ValueTweener<Color>(target, () => target.color, c => target.color = c,
                endValue, duration, (a, b, f) => a + (b - a) * f);
        }

        // Tweens only the alpha; the other channels keep their current value.
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return new ValueTweener<float>(target, () => target.color.a, a => {
                Color c = target.color;
                c.a = a;
                target.color = c;
            }, endValue, duration, (a, b, f) => a + (b - a) * f);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new ValueTweener<float>(target, () => target.alpha, a => target.alpha = a, endValue, duration, (a, b, f) => a + (b - a) * f);
        }

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
        {
            return new ValueTweener<float>(target, () => target.orthographicSize, v => target.orthographicSize = v,
                endValue, duration, (a, b, f) => a + (b - a) * f);
        }

        public static Tweener DOPitch(this AudioSource target, float endValue, float duration)
        {
            return new ValueTweener<float>(target, () => target.pitch, v => target.pitch = v,
                endValue, duration, (a, b, f) => a + (b - a) * f);
        }

        // Kills the running tweens whose target is this component; returns how many.
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.ForTarget(target, t => {
                t.Kill(complete);
                return true;
            });
        }

        // Pauses the playing tweens whose target is this component; returns how many.
        public static int DOPause(this Component target)
        {
            return DOTween.ForTarget(target, t => {
                if (!t.isPlaying) {
                    return false;
                }
                t.isPlaying = false;
                return true;
            });
        }

        private static float Snap(float v, bool snapping)
        {
            return snapping ? (float)Math.Round(v) : v;
        }

        private static Vector2 Snap(Vector2 v, bool snapping)
        {
            return snapping ? new Vector2(Snap(v.x, true), Snap(v.y, true)) : v;
        }

        private static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3(Snap(v.x, true), Snap(v.y, true), Snap(v.z, true)) : v;
        }
    }
}
