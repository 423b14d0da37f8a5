// Stand-in for DOTween's (DG.Tweening) Sequence, plain: a timeline of appended tweens and
// callbacks played one after another. Nested tweens are driven only by their sequence.
// Loops on a Sequence are not supported (src only loops Tweeners): a sequence plays once.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private sealed class Item
        {
            internal double start;
            internal Tween tween;
            internal TweenCallback callback;
            internal bool done;
        }

        private readonly List<Item> mItems = new List<Item>();

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        internal void AddTween(Tween t)
        {
            // A started sequence, a null tween, a killed tween or a tween already in a sequence is
            // ignored here without any message, while DOTween's own validation logs an error for
            // each of these cases.
            if (started || t == null || !t.isActive || t.isSequenced) {
                return;
            }
            DOTween.Unregister(t);
            t.isSequenced = true;
            t.isActive = true;
            mItems.Add(new Item { start = duration, tween = t });
            duration = (float)(duration + t.FullDuration);
        }

        internal void AddCallback(TweenCallback callback)
        {
            if (started || callback == null) {
                return;
            }
            mItems.Add(new Item { start = duration, callback = callback });
        }

        internal override void Startup()
        {
        }

        internal override void ApplyPosition(float position)
        {
            // At the end every item is reached in full.
            double pos = position >= duration ? double.MaxValue
                : (double)EaseCurve.Evaluate(easeType, position / duration) * duration;
            for (int i = 0; i < mItems.Count; i++) {
                Item item = mItems[i];
                if (item.start > pos + TimeEpsilon) {
                    break;
                }
                if (item.done) {
                    continue;
                }
                if (item.callback != null) {
                    item.done = true;
                    InvokeSafe(item.callback);
                } else {
                    if (item.tween.TargetDestroyed()) {
                        DOTween.Unregister(this);
                    } else {
                        double local = Math.Min(pos - item.start, item.tween.FullDuration);
                        if (item.tween.GotoElapsed(local, true)) {
                            item.done = true;
                            item.tween.FireComplete();
                        }
                    }
                }
                if (!isActive) {
                    return;
                }
            }
        }

        internal void DeactivateChildren()
        {
            foreach (Item item in mItems) {
                if (item.tween != null) {
                    item.tween.isActive = false;
                    Sequence nested = item.tween as Sequence;
                    if (nested != null) {
                        nested.DeactivateChildren();
                    }
                }
            }
        }
    }
}
