/*
 * Tweens the owner's transform to endPosition at the entity's velocity with DOTween, and reports
 * stateCompleted when the tween finishes while the state is active. Activation starts the tween
 * and deactivation kills it. stop and restart pause the move and resume it from the current
 * position by killing and rebuilding the tween.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class EntityStateGotoPosition : EntityStateBase
{
    protected Vector3 mEndPosition;
    protected Ease mEaseType;
    protected Tweener mMoveTweener;

    public Vector3 endPosition {
        get {
            return mEndPosition;
        }
        set {
            mEndPosition = value;
        }
    }
    public override Type stateType { get { return Type.GOTO_POSITION; } }
    public override bool active {
        set {
            // Repeated assignments are ignored, so activating again does not restart a running
            // tween.
            if (mActive == value) {
                return;
            }
            base.active = value;
            if (mActive) {
                gotoStart();
            }else if (mMoveTweener != null) {
                mMoveTweener.Kill();
            }
        }
    }

    public EntityStateGotoPosition(EntityBase aEntityBase, string aName) : base(aEntityBase, aName) {
        mEaseType = Ease.Linear;
    }

    public override void stop() {
        base.stop();
        mMoveTweener.onComplete -= gotoOver;
        mMoveTweener.Kill();
    }

    public override void restart() {
        base.restart();
        gotoStart();
    }

    protected void gotoStart() {
        // Duration is distance divided by velocity, which keeps the speed constant; e.g. 6 units
        // at velocity 2 take 3 seconds.
        mMoveTweener = mEntityBase.transform.DOMove(mEndPosition, (endPosition - mEntityBase.transform.position).magnitude/mEntityBase.velocity)
                                        .SetEase(mEaseType)
                                        .OnComplete(gotoOver);
    }

    protected virtual void gotoOver() {
        if (mActive) {
            mEntityBase.stateCompleted(this);
        }
    }
}
