/*
 * Walks the entity up the active floor's stairs. It goes first to step 0's step01 point, then to
 * each step's stepUp point in order, calling stateStepStarted for each before it completes.
 */
using DG.Tweening;
using UnityEngine;

public class EntityStateGotoStairsUp : EntityStateGotoPosition
{
    private int mStepId;

    public override Type stateType { get { return Type.GOTO_STAIRS_UP_STEPS; } }
    public override bool active {
        set {
            if (value) {
                mStepId = 0;
                mEndPosition = mEntityBase.activeFloor.stairsSteps[mStepId].step01.transform.position;
            }
            base.active = value;
        }
    }

    public EntityStateGotoStairsUp(EntityBase aEntityBase) : base(aEntityBase, "EntityStateGotoStairsUp") {
        
    }

    protected override void gotoOver() {
        // With 3 steps the targets are step01 of 0, then stepUp of 0, 1 and 2, and completion
        // comes once mStepId reaches 3.
        if (mStepId < mEntityBase.activeFloor.stairsSteps.Count) {
            mEndPosition = mEntityBase.activeFloor.stairsSteps[mStepId].stepUp.transform.position;
            gotoStart();
            mEntityBase.stateStepStarted(this);
            mStepId++;
        }else{
            base.gotoOver();
        }
    }
}
