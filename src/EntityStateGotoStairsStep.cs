/*
 * Moves the entity across floors to a chosen step as one DOTween sequence, and init must set the
 * target floor and step before activation. Activation builds waypoints through the stairs of the
 * floors in between and chains linear moves at the entity's velocity. Completion is reported only
 * while the state is active.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class EntityStateGotoStairsStep : EntityStateBase
{
    private Floor mFloorFinish;
    private int mStepFinish;
    private int mStepId;
    private Floor mFloorNow;
    private Sequence mSequence;

    public override Type stateType { get { return Type.GOTO_STAIRS_STEP; } }
    public override bool active {
        set {
            // Every assignment kills the old sequence, so deactivating stops the move and
            // reactivating rebuilds the path from the current position.
            if (mSequence != null) {
                mSequence.Kill();
            }
            if (value) {
                mFloorNow = mEntityBase.activeFloor;
                List<Vector3> i_poss = new List<Vector3>();
                // Going up, or on the same floor, each floor from the current one up to below the
                // target adds its first step01 and its last stepUp. Floors the manager returns as
                // null are skipped.
                if (mFloorFinish.floorId >= mFloorNow.floorId) {
                    for(int i = mFloorNow.floorId; i < mFloorFinish.floorId; i++) {
                        Floor i_floor = FloorsManager.getInstance().getFloor(0, i);
                        if (i_floor != null) {
                            i_poss.Add(i_floor.stairsSteps[0].step01.position);
                            i_poss.Add(i_floor.stairsSteps[i_floor.stairsSteps.Count - 1].stepUp.position);
                        }
                    }
                    i_poss.Add(mFloorFinish.stairsSteps[0].step01.position);
                }else{
                    // Going down, the current floor is not walked, and the floors strictly between
                    // are walked from top stepUp to bottom step01.
                    for(int i = mFloorNow.floorId - 1; i > mFloorFinish.floorId; i--) {
                        Floor i_floor = FloorsManager.getInstance().getFloor(0, i);
                        if (i_floor != null) {
                            i_poss.Add(i_floor.stairsSteps[i_floor.stairsSteps.Count - 1].stepUp.position);
                            i_poss.Add(i_floor.stairsSteps[0].step01.position);
                        }
                    }
                    i_poss.Add(mFloorFinish.stairsSteps[mFloorFinish.stairsSteps.Count - 1].stepUp.position);
                }

                i_poss.Add(mFloorFinish.stairsSteps[mStepFinish].stepUp.position);

                mSequence = DOTween.Sequence();
                mSequence.OnComplete(gotoOver);
                for(int i = 0; i < i_poss.Count; i++) {
                    // Each leg lasts its length divided by velocity, measured from the previous
                    // waypoint, or from the current position for the first leg.
                    mSequence.Append(mEntityBase.transform.DOMove(i_poss[i], Vector3.Distance(i_poss[i], (i > 0 ? i_poss[i-1] : mEntityBase.transform.position))/mEntityBase.velocity).SetEase(Ease.Linear));
                }

            }
            base.active = value;
        }
    }
    
    public EntityStateGotoStairsStep(EntityBase aEntityBase) : base(aEntityBase, "EntityStateGotoStairsStep") {
        
    }

    public void init(Floor aFloor, int aStepId) {
        mFloorFinish = aFloor;
        mStepFinish = aStepId;
    }

    protected void gotoOver() {
        if (mActive) {
            mEntityBase.stateCompleted(this);
        }
    }
}
