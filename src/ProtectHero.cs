/*
 * Drives a companion entity through named states: waiting on its active floor, running to a new
 * floor, running to a stair step to plant a landmine, and running off or dying on a loss. When the
 * player walks to the next floor, the hero follows. The landmine input first creates a
 * LandmineChoose. A second input ends the choice early. The chosen place sends the hero running.
 * On arrival the mine is spawned, the chooser destroyed, the landmine data reset, and the hero
 * returns to its floor. Enemy hits can cancel this flow and kill the player.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class ProtectHero : EntityBase
{
    /// <summary>
    /// These names are the keys for getState and are compared with the active state's name.
    /// </summary>
    private const string STATE_GOTO_LANDMINE = "stateGotoLandmine";
    private const string STATE_GOTO_ACTIVE_FLOOR = "stateGotoActiveFloor";
    private const string STATE_WAIT_CLEAR_FLOOR = "stateWaitClearFloor";
    private const string STATE_PLAYER_DIE = "stateGotoPlayerDie";
    private const string STATE_DIE = "stateDie";

    public MHSprite mhSprite;
    public float attackPositionX;

    private LandmineData mLandmineData;
    /// <summary>
    /// Set when an enemy hits the hero. It selects death instead of running away on a loss, and
    /// lets a revival send the hero back.
    /// </summary>
    bool mHaveHit;

    /// <summary>
    /// Tracks the landmine flow: NO when idle, WAIT_CHOOSE while the chooser counts down,
    /// GOTO_PLACE while running to the step.
    /// </summary>
    class LandmineData
    {
        public enum STATE
        {
            NO,
            WAIT_CHOOSE,
            GOTO_PLACE
        }

        public LandmineChoose.Place place;
        public LandmineChoose landmineChoose;
        public STATE state;

        public LandmineData()
        { 
            state = STATE.NO;
        }
    }

    public void enemyHit(EnemyBase aEnemyBase)
    {
        EntityStateBase entityStateBase = getActiveState();
        if (entityStateBase.name.Equals(STATE_DIE))
        {
            return;
        }
        // When the VIP setting forbids dying, hits are ignored entirely.
        if (MrSTASettingManager.getInstance().vipSetting.canDie)
        {
            // A hit cancels any landmine in progress and resets the state, so a new one can start
            // later.
            if (mLandmineData.state == LandmineData.STATE.WAIT_CHOOSE || mLandmineData.state == LandmineData.STATE.GOTO_PLACE)
            {
                if (mLandmineData.landmineChoose != null)
                {
                    Destroy(mLandmineData.landmineChoose.gameObject);
                    mLandmineData.landmineChoose = null;
                }
                mLandmineData.state = LandmineData.STATE.NO;
            }
            mHaveHit = true;
            // If the game is already over, the loss is handled here directly. Otherwise the player
            // dies.
            if (MKGameDataManager.getInstance().isGameOver())
            {
                gameOverCallback(false);
            }
            else
            {
                MrPlayerStateManager.getInstance().die();
            }
        }
    }

    override protected void start()
    {
        // mLandmineData and the states are created before any listener is added, so callbacks
        // always find them.
        base.start();
        mHaveHit = false;
        // The three goto states share one type and differ only by name. Each gets its target
        // through init before activation.
        mStates.Add(new EntityStateGotoPosition02(this, STATE_GOTO_LANDMINE));
        mStates.Add(new EntityStateGotoPosition02(this, STATE_GOTO_ACTIVE_FLOOR));
        mStates.Add(new EntityStateGotoPosition02(this, STATE_PLAYER_DIE));
        mStates.Add(new EntityStateEmpty(this, STATE_WAIT_CLEAR_FLOOR));
        mStates.Add(new EntityStateEmpty(this, STATE_DIE));

        mLandmineData = new LandmineData();

        activateState(getState(STATE_WAIT_CLEAR_FLOOR));

        MrPlayerStateManager.getInstance().addMRPlayerRevivedListener(mrPlayerRevivedCallback);
        MrPlayerStateManager.getInstance().addWalkToNextFloorListener(playerWalkToNextFloorCallback);
        MKGameDataManager.getInstance().addGameStartListener(gameStartCallback);
        MKGameDataManager.getInstance().addGameOverListener(gameOverCallback);
        InterfaceManager.getInstance().addLandmineListener(landmineCallback);
    }

    override protected void onDestroy()
    {
        MrPlayerStateManager.getInstance().removeMRPlayerRevivedListener(mrPlayerRevivedCallback);
        MrPlayerStateManager.getInstance().removeWalkToNextFloorListener(playerWalkToNextFloorCallback);
        MKGameDataManager.getInstance().removeGameStartListener(gameStartCallback);
        MKGameDataManager.getInstance().removeGameOverListener(gameOverCallback);
        InterfaceManager.getInstance().removeLandmineListener(landmineCallback);
        base.onDestroy();
    }

    public override void stateCompleted(EntityStateBase aEntityState)
    {
        base.stateCompleted(aEntityState);
        switch (aEntityState.name)
        {
            case STATE_GOTO_ACTIVE_FLOOR:
                {
                    // On reaching the floor, the hero idles, turns to the floor's side and waits.
                    mhSprite.idleAnimation();
                    updateScaleDirFloor();
                    activateState(getState(STATE_WAIT_CLEAR_FLOOR));
                    break;
                }
            case STATE_GOTO_LANDMINE:
                {
                    // The chooser may still exist after stopChoose fired its listener, so it is
                    // destroyed here.
                    Instantiate(MrSTASettingManager.getInstance().landmineSetting.lanminePrefab, mLandmineData.place.step.position, Quaternion.identity);
                    if (mLandmineData.landmineChoose != null)
                    {
                        Destroy(mLandmineData.landmineChoose.gameObject);
                        mLandmineData.landmineChoose = null;
                    }
                    WeaponManager.getInstance().landmineData.landmineReset();
                    mLandmineData.state = LandmineData.STATE.NO;
                    gotoActiveFloor();
                    break;
                }
        }
    }

    void updateScaleDirFloor()
    {
        // Right-side floors flip x scale to negative. Left-side ones keep it positive, y is kept
        // and z is forced to 1.
        transform.localScale = new Vector3(mActiveFloor.isRight ? -Mathf.Abs(transform.localScale.x) : Mathf.Abs(transform.localScale.x),
            transform.localScale.y, 1);
    }

    void gotoActiveFloor()
    {
        mhSprite.runAnimation();
        EntityStateGotoPosition02 entityStateGotoPosition = (EntityStateGotoPosition02)getState(STATE_GOTO_ACTIVE_FLOOR);
        Vector3 pos = mActiveFloor.transform.position;
        // x is set absolutely, not offset from the floor. With attackPositionX 3, it is -3 on
        // right-side floors and 3 on left ones; y and z come from the floor.
        pos.x = mActiveFloor.isRight ? -Mathf.Abs(attackPositionX) : Mathf.Abs(attackPositionX);

        entityStateGotoPosition.init(pos);
        activateState(entityStateGotoPosition);
    }

    private void gameStartCallback()
    {
        // Each game start puts the hero back on floor 0 of group 0.
        mActiveFloor = FloorsManager.getInstance().getFloor(0, 0);
    }

    private void gameOverCallback(bool aIsGameWin)
    {
        // Only losses are handled; a win leaves the hero in its current state.
        if (!aIsGameWin)
        {
            EntityStateBase entityStateBase = getActiveState();
            if (!entityStateBase.name.Equals(STATE_DIE))
            {
                if (mHaveHit)
                {
                    mhSprite.dieAnimation();
                    activateState(getState(STATE_DIE));
                }
                else
                {
                    mhSprite.runAnimation();
                    EntityStateGotoPosition02 entityStateGotoPosition = (EntityStateGotoPosition02)getState(STATE_PLAYER_DIE);
                    Vector3 pos = mActiveFloor.transform.position;
                    // A far-off target on the side given by isRight, so the hero runs away until
                    // the scene changes.
                    pos.x = mActiveFloor.isRight ? -Mathf.Abs(999999) : Mathf.Abs(999999);

                    entityStateGotoPosition.init(pos);
                    activateState(entityStateGotoPosition);
                }
            }
        }
    }

    private void mrPlayerRevivedCallback()
    {
        // Only a hero that was hit returns on revival, and the hit flag is cleared for the next
        // round.
        if (mHaveHit)
        {
            mHaveHit = false;
            gotoActiveFloor();
        }
    }

    private void playerWalkToNextFloorCallback(Floor aFloorNow)
    {
        EntityStateBase entityStateBase = getActiveState();
        // A hero that is running off or dead ignores floor changes.
        if (entityStateBase.name.Equals(STATE_PLAYER_DIE) || entityStateBase.name.Equals(STATE_DIE))
        {
            return;
        }

        // A pending landmine is cancelled before moving, since its place was picked around the old
        // floor.
        if (mLandmineData.state == LandmineData.STATE.WAIT_CHOOSE || mLandmineData.state == LandmineData.STATE.GOTO_PLACE)
        {
            if (mLandmineData.landmineChoose != null)
            {
                Destroy(mLandmineData.landmineChoose.gameObject);
                mLandmineData.landmineChoose = null;
            }
            mLandmineData.state = LandmineData.STATE.NO;
        }

        mActiveFloor = FloorsManager.getInstance().getNextFloor(mActiveFloor);
        gotoActiveFloor();
    }

    private void landmineCallback()
    {
        EntityStateBase entityStateBase = getActiveState();
        if (entityStateBase.name.Equals(STATE_PLAYER_DIE) || entityStateBase.name.Equals(STATE_DIE))
        {
            return;
        }

        // A second input during the countdown ends it early. stopChoose calls
        // lanmineChoosePlaceCompleteCallback before returning.
        if (mLandmineData.state == LandmineData.STATE.WAIT_CHOOSE)
        {
            mLandmineData.landmineChoose.stopChoose();
        }
        else if (WeaponManager.getInstance().landmineData.isReady &&
            mLandmineData.state == LandmineData.STATE.NO &&
            entityStateBase.name.Equals(STATE_WAIT_CLEAR_FLOOR))
        {
            Floor floor = mActiveFloor;
            if (floor == null)
            {
                return;
            }

            mLandmineData.landmineChoose = Instantiate(MrSTASettingManager.getInstance().landmineSetting.lanmineChoosePrefab).GetComponent<LandmineChoose>();
            // init starts the countdown and the random pick. It reports the chosen place back
            // through the callback.
            mLandmineData.landmineChoose.init(floor, lanmineChoosePlaceCompleteCallback);

            mLandmineData.state = LandmineData.STATE.WAIT_CHOOSE;
        }
    }

    private void lanmineChoosePlaceCompleteCallback(LandmineChoose.Place aPlace)
    {
        EntityStateBase entityStateBase = getActiveState();
        if (entityStateBase.name.Equals(STATE_PLAYER_DIE) || entityStateBase.name.Equals(STATE_DIE))
        {
            return;
        }

        // GOTO_PLACE lets hits and floor changes cancel the run until the mine is planted in
        // stateCompleted.
        mLandmineData.state = LandmineData.STATE.GOTO_PLACE;
        mLandmineData.place = aPlace;

        mhSprite.runAnimation();
        EntityStateGotoPosition02 entityStateGotoPosition = (EntityStateGotoPosition02)getState(STATE_GOTO_LANDMINE);
        Vector3 pos = mLandmineData.place.step.position;
        entityStateGotoPosition.init(pos);
        activateState(entityStateGotoPosition);
    }
}
