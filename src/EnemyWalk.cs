/*
 * Walking enemy that heads for the player's floor by stairs and then runs past the player. start
 * begins the run, and each completed stair move updates the active floor and picks the next
 * target. Facing is refreshed when a run begins and when stair steps start.
 */
using UnityEngine;
using DG.Tweening;

public class EnemyWalk : EnemyBase
{
    private Rigidbody2D mRigidbody2D;

    protected Tweener mMoveTweener;

    public override EnemyType enemyType
    {
        get
        {
            return EnemyType.WALK;
        }
    }

    protected override void start()
    {
        base.start();

        mRigidbody2D = GetComponent<Rigidbody2D>();

        mhSprite.runAnimation();

        startRun();
    }

    private void Update()
    {

    }

    public override void init(Floor aFloor, float aVelocity, GameObject aMhSpritePrefab)
    {
        base.init(aFloor, aVelocity, aMhSpritePrefab);

        // Walkers die from any single hit; subclasses may raise health after this call.
        mHealthStart = mHealthNow = 1;
        velocity = aVelocity;
    }


    public override void stateCompleted(EntityStateBase aEntityState)
    {
        base.stateCompleted(aEntityState);

        // After stairs down the enemy is on the previous floor, after stairs up on the next, and
        // it re-plans from there until it reaches the player's floor.
        if (aEntityState.stateType == EntityStateBase.Type.GOTO_STAIRS_DOWN_STEPS)
        {
            mActiveFloor = FloorsManager.getInstance().getPreviousFloor(mActiveFloor);
            startRun();
        }
        else if (aEntityState.stateType == EntityStateBase.Type.GOTO_STAIRS_UP_STEPS)
        {
            mActiveFloor = FloorsManager.getInstance().getNextFloor(mActiveFloor);
            startRun();
        }
    }

    public override void stateStepStarted(EntityStateBase aEntityState)
    {
        base.stateStepStarted(aEntityState);

        if (aEntityState.stateType == EntityStateBase.Type.GOTO_STAIRS_DOWN_STEPS
            || aEntityState.stateType == EntityStateBase.Type.GOTO_STAIRS_UP_STEPS)
        {
            updateDirMoveState();
        }
    }

    protected void startWalk()
    {

    }

    protected void stopWalk()
    {

    }

    /// <summary>
    /// On the player's floor, the enemy runs toward a distant x on the player's side, keeping the
    /// player's y and z, so it passes through the player instead of stopping there. Otherwise it
    /// takes stairs down when above the player and up when below.
    /// </summary>
    private void startRun()
    {
        Floor playerFloor = MrPlayer.getInstance().activeFloor;

        if (mActiveFloor.floorId == playerFloor.floorId)
        {
            EntityStateGotoPosition esgp = (EntityStateGotoPosition)getState(STATE_GOTO_ATTACK_POSITION);
            Vector3 endPos = MrPlayer.getInstance().transform.position;
            endPos.x = endPos.x > transform.position.x ? Mathf.Abs(99999) : -Mathf.Abs(99999);

            esgp.endPosition = endPos;               
            activateState(esgp);
            updateDirMoveState();
        }
        else
        {
            if (mActiveFloor.floorId > playerFloor.floorId)
            {
                activateState(getState(EntityStateBase.Type.GOTO_STAIRS_DOWN_STEPS));
            }
            else
            {
                activateState(getState(EntityStateBase.Type.GOTO_STAIRS_UP_STEPS));
            }
            updateDirMoveState();
        }
    }

    /// <summary>
    /// Facing follows the goto target: the x scale becomes negative when the target is to the right
    /// and positive when it is to the left, keeping its size.
    /// </summary>
    protected virtual void updateDirMoveState()
    {
        EntityStateGotoPosition gotoPos = (EntityStateGotoPosition) getActiveState();
        if (gotoPos != null) {
            transform.localScale = new Vector3 (gotoPos.endPosition.x > transform.position.x ? -Mathf.Abs (transform.localScale.x) : Mathf.Abs (transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
    }

}
