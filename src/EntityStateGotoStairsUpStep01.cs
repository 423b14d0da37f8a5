/*
 * Moves the entity only to the first stair step's step01 point on its active floor. It then
 * completes like a plain position state, since gotoOver just calls the base.
 */
using DG.Tweening;
using UnityEngine;

public class EntityStateGotoStairsUpStep01 : EntityStateGotoPosition
{
    public override Type stateType { get { return Type.GOTO_STAIRS_UP_STEP_01; } }
    public override bool active {
        set {
            if (value) {
                mEndPosition = mEntityBase.activeFloor.stairsSteps[0].step01.transform.position;
            }
            base.active = value;
        }
    }

    public EntityStateGotoStairsUpStep01(EntityBase aEntityBase) : base(aEntityBase, "EntityStateGotoStairsUpStep01") {
        
    }

    protected override void gotoOver() {
        base.gotoOver();
    }
}
