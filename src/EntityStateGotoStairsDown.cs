/*
 * Walks the entity down the previous floor's stairs. It goes first to the last step's stepUp
 * point, then to each step's step01 point from last to first, calling stateStepStarted for each
 * before it completes.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class EntityStateGotoStairsDown : EntityStateGotoPosition
{
    private int mStepId;
    private Floor mFloorPrevius;

    public override Type stateType { get { return Type.GOTO_STAIRS_DOWN_STEPS; } }
    public override bool active {
        set {
            if (value) {
                mFloorPrevius = FloorsManager.getInstance().getPreviousFloor(mEntityBase.activeFloor);
                mStepId = mFloorPrevius.stairsSteps.Count - 1;
                mEndPosition = mFloorPrevius.stairsSteps[mStepId].stepUp.transform.position;
            }
            base.active = value;
        }
    }

    public EntityStateGotoStairsDown(EntityBase aEntityBase) : base(aEntityBase, "EntityStateGotoStairsDown") {
        
    }

    protected override void gotoOver() {
        // With 3 steps the targets are stepUp of 2, then step01 of 2, 1 and 0, and completion
        // comes once mStepId is -1.
        if (mStepId >= 0) {
            mEndPosition = mFloorPrevius.stairsSteps[mStepId].step01.transform.position;
            gotoStart();
            mEntityBase.stateStepStarted(this);
            mStepId--;
        }else{
            base.gotoOver();
        }
    }
}
