/*
 * Walks the entity along a route to a point given by init. Init must run before activation, since
 * activating reads that point. Setting active kills any running tween; activating then asks for a
 * route and builds one linear move per route point. Each move is preceded by a callback that turns
 * the character toward that point. When the sequence finishes, the entity is told the state is
 * complete.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using DG.Tweening;

public class EntityStateGotoPosition02  : EntityStateBase {
    private Vector3 mEndPoint;
    private Sequence mSequence;
    private List<Vector3> mPositions;
    private int mPointIdNow;

    public EntityStateGotoPosition02(EntityBase aEntityBase, string aName) : base(aEntityBase, aName) {
        
    }

    public override Type stateType {
        get {
            return Type.GOTO_POSITION_02;
        }
    }

    public override bool active {
        set {
            if (mSequence != null) {
                // Passing false stops the old tweens without running its completion callback.
                mSequence.Kill(false);
            }

            if (value == true) {
                mPositions = PathManager.getInstance().getPath(mEntityBase.transform.position, mEndPoint);
                mPointIdNow = 0;
                mSequence = DOTween.Sequence();
                mSequence.OnComplete(gotoOver);

                for (int i = 0; i < mPositions.Count; i ++) {
                    mSequence.AppendCallback(updateDir);
                    // A leg lasts its distance divided by velocity, so 6 units at velocity 3 takes
                    // 2 seconds. The first leg is measured from the current position.
                    mSequence.Append(mEntityBase.transform.DOMove(mPositions[i], (mPositions[i] - (i > 0 ? mPositions[i - 1] : mEntityBase.transform.position)).magnitude / mEntityBase.velocity).SetEase(Ease.Linear));
                }
            }

            base.active = value;
        }
    }

    //************************ state action ************************
    public void init(Vector3 aEndPoint) {
        mEndPoint = aEndPoint;
    }

    //************************ animation event ************************
    protected void gotoOver() {
        // Completion is reported only while the state is still active.
        if (mActive) {
            mSequence = null;
            mEntityBase.stateCompleted(this);
        }
    }

    private void updateDir() {
        // The x scale is negative when the next point lies to the right. Z is always set to 1.
        mEntityBase.transform.localScale = new Vector3(mPositions[mPointIdNow].x > mEntityBase.transform.position.x ? -Mathf.Abs(mEntityBase.transform.localScale.x) : Mathf.Abs(mEntityBase.transform.localScale.x), mEntityBase.transform.localScale.y, 1);
        mPointIdNow ++;
    }
}
