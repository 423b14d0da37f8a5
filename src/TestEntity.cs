/*
 * Test entity that registers four movement states and exposes goAttack, goUp and goDown to start
 * them. It updates mActiveFloor when a climb or descent completes. States are switched on directly
 * rather than through activateState, so earlier active states are not cleared.
 */
using UnityEngine;

public class TestEntity : EntityBase
{
    private const string STATE_GOTO_ATTACK_POSITION = "gotoAttackPosition";
    public float attackPositionX;
    protected override void start()
    {
        base.start();

        mStates.Add(new EntityStateGotoStairsUpStep01(this));
        mStates.Add(new EntityStateGotoStairsUp(this));
        mStates.Add(new EntityStateGotoStairsDown(this));
        mStates.Add(new EntityStateGotoPosition(this, STATE_GOTO_ATTACK_POSITION));
    }

    public void goAttack() {
        updateActiveFloor();
        EntityStateGotoPosition i_state_attackPosition = (EntityStateGotoPosition)getState(STATE_GOTO_ATTACK_POSITION);
        Vector3 i_pos = mActiveFloor.transform.position;
        // The attack point follows the floor's side: x is -|attackPositionX| on right floors and
        // +|attackPositionX| otherwise; e.g. 4 gives -4 or 4.
        i_pos.x = mActiveFloor.isRight ? -Mathf.Abs(attackPositionX) : Mathf.Abs(attackPositionX);
        i_state_attackPosition.endPosition = i_pos;

        i_state_attackPosition.active = true;
    }

    public void goDown() {
        updateActiveFloor();
        getState(EntityStateBase.Type.GOTO_STAIRS_DOWN_STEPS).active = true;
    }

    public void goUp() {
        updateActiveFloor();
        getState(EntityStateBase.Type.GOTO_STAIRS_UP_STEPS).active = true;
    }

    public override void stateCompleted(EntityStateBase entityState)
    {
        base.stateCompleted(entityState);
        // Only the stair states change floor: a finished climb moves to the next floor and a
        // finished descent to the previous one.
        switch(entityState.stateType) {
            case EntityStateBase.Type.GOTO_STAIRS_DOWN_STEPS:
                mActiveFloor = FloorsManager.getInstance().getPreviousFloor(mActiveFloor);
                break;
            case EntityStateBase.Type.GOTO_STAIRS_UP_STEPS:
                mActiveFloor = FloorsManager.getInstance().getNextFloor(mActiveFloor);
                break;
        }
    }

    private void updateActiveFloor() {
    }
}
