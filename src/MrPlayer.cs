/*
 * Drives the hero through a floor cycle by reacting to game events instead of polling. A game
 * start or a cleared floor runs a coroutine that waits, then activates the stairs-up state. When
 * that state completes, the hero takes the next floor and walks to an attack spot; when that walk
 * completes, a second coroutine marks the hero ready and tells the state manager after a delay.
 * Button callbacks act only while the active state is the ready-to-attack one, so presses during
 * walking do nothing. The mHaveHit flag, set by enemyHit and cleared on revival, decides whether
 * game over plays the death animation.
 */
using DG.Tweening;
using Facebook.Unity;
using HeroEditor.Common;
using HeroEditor.Common.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
///     The player controller.
/// </summary>
public class MrPlayer : EntityBase
{
    /// <summary>
    /// These names are the keys that getState looks up, and the same strings are compared against
    /// getActiveState().name in the callbacks, so each must stay unique.
    /// </summary>
    private const string STATE_GOTO_WIN_POSITION = "stateGotoWinPosition";
    private const string STATE_GOTO_ATTACK_POSITION = "stateGotoAttackPosition";
    private const string STATE_DIE = "stateDie";
    private const string STATE_READY_TO_ATTACK = "stateReadyToAttack";
    private const string STATE_WAIT = "stateWait";

    public enum START_POSITION_TYPE
    {
        RIGHT = 0,
        CENTER = 1,
        LEFT = 2,
        RANDOM = 3
    }
    /// <summary>
    /// Shared instance, filled lazily by getInstance or by the first Awake.
    /// </summary>
    private static MrPlayer sInstance;

    public MHSprite mhSprite;
    public MHWeaponControls mhWeaponControls;
    public Sword sword;

    /// <summary>
    /// Both ranges are read through value each time a coroutine waits.
    /// </summary>
    public MKRangeValue delayToReady;
    public MKRangeValue delayToNextFloor;

    /// <summary>
    /// Only the absolute value is used; stateCompleted picks the sign from the floor.
    /// </summary>
    public float attackPositionX;

    private Vector3 mStartPosition;

    /// <summary>
    /// Tells gameOverCallback whether the loss came from an enemy touching the hero.
    /// </summary>
    private bool mHaveHit;

    public BulletBarData bulletBarData;
    [Serializable]
    public class BulletBarData
    {
        public GameObject bulletBarPrefab;
        public Transform bulletBarPosition;
    }

    /** Called by class instances origin. */
    public static MrPlayer getInstance()
    {
        // Lazy lookup covers callers that run before this object's Awake.
        if (sInstance == null)
        {
            sInstance = (MrPlayer)FindObjectOfType(typeof(MrPlayer));

            if (FindObjectsOfType(typeof(MrPlayer)).Length > 1)
            {
            }
        }
        return sInstance;
    }

    /** Called before first Start() frame. */
    public void Awake()
    {
        // The first instance claims the slot, and any later MrPlayer destroys its own GameObject.
        if (sInstance == null)
        {
            sInstance = gameObject.GetComponent<MrPlayer>();
        }
        else
        {
            if (this != sInstance)
            {
                Destroy(gameObject);
            }
        }
    }

    protected override void start()
    {
        base.start();

        // add all states
        mStates.Add(new EntityStateGotoStairsUp(this));
        mStates.Add(new EntityStateGotoStairsDown(this));

        // Both go-to-position states share one class and differ only by name, which is how
        // stateCompleted tells them apart.
        mStates.Add(new EntityStateGotoPosition(this, STATE_GOTO_ATTACK_POSITION));
        mStates.Add(new EntityStateGotoPosition(this, STATE_GOTO_WIN_POSITION));
        mStates.Add(new EntityStateEmpty(this, STATE_DIE));
        mStates.Add(new EntityStateEmpty(this, STATE_READY_TO_ATTACK));
        mStates.Add(new EntityStateEmpty(this, STATE_WAIT));

        MrPlayerStateManager.getInstance().reset();
        
        mHaveHit = false;

        // create the bullet bar
        if (MrSTASettingManager.getInstance().graphicSetting.showPlayerBulletBar
            && bulletBarData.bulletBarPrefab != null
            && bulletBarData.bulletBarPosition != null)
        {
            // Parented to the hero so the bar follows it; it is created only when the setting is
            // on and both references are set.
            GameObject vBulletBar = Instantiate(bulletBarData.bulletBarPrefab,
                bulletBarData.bulletBarPosition.position,
                Quaternion.identity,
                this.transform);
        }

        // activate the wait (so it won't move)
        activateState(getState(STATE_WAIT));
        mhSprite.idleAnimation();

        // add callbacks
        MrPlayerStateManager.getInstance().addMRPlayerRevivedListener(mrPlayerRevivedCallback);
        MKGameDataManager.getInstance().addGameStartListener(gameStartCallback);
        MKGameDataManager.getInstance().addGameOverListener(gameOverCallback);
        FloorsManager.getInstance().addFloorClearedListener(floorClearedCallback);

        InterfaceManager.getInstance().addSwitchWeaponListener(switchWeaponDownCallback);
        InterfaceManager.getInstance().addSlashDownListener(slashDownCallback);
        InterfaceManager.getInstance().addAttackDownListener(attackDownCallback);
        InterfaceManager.getInstance().addAttackUpListener(attackUpCallback);
        InterfaceManager.getInstance().addAimActivateListener(aimActivateCallback);
    }
    
    /// <summary>
    /// Removes the exact delegates added in start so the singletons keep no callbacks into a
    /// destroyed object.
    /// </summary>
    protected override void onDestroy()
    {
        // remove listeners
        MrPlayerStateManager.getInstance().removeMRPlayerRevivedListener(mrPlayerRevivedCallback);
        MKGameDataManager.getInstance().removeGameStartListener(gameStartCallback);
        MKGameDataManager.getInstance().removeGameOverListener(gameOverCallback);
        FloorsManager.getInstance().removeFloorClearedListener(floorClearedCallback);

        InterfaceManager.getInstance().removeSwitchWeaponListener(switchWeaponDownCallback);
        InterfaceManager.getInstance().removeSlashDownListener(slashDownCallback);
        InterfaceManager.getInstance().removeAttackDownListener(attackDownCallback);
        InterfaceManager.getInstance().removeAttackUpListener(attackUpCallback);
        InterfaceManager.getInstance().removeAimActivateListener(aimActivateCallback);

        base.onDestroy();
    }

    private void Update()
    {
        // Drives the shared player state manager once per frame from this component.
        MrPlayerStateManager.getInstance().update();
    }

    public override void stateCompleted(EntityStateBase aEntityState)
    {
        base.stateCompleted(aEntityState);

        // Finishing the stairs moves mActiveFloor forward one floor, so gameStartCallback's floor
        // (0, 0) becomes the floor below the first attack spot.
        if (aEntityState.stateType == EntityStateBase.Type.GOTO_STAIRS_UP_STEPS)
        {
            MrPlayerStateManager.getInstance().walkToNextFloorOver();

            // set new floor and goto attack position
            mActiveFloor = FloorsManager.getInstance().getNextFloor(mActiveFloor);

            EntityStateGotoPosition vStateGotoAttackPosition = (EntityStateGotoPosition)getState(STATE_GOTO_ATTACK_POSITION);

            Vector3 vEndPosition = transform.position;
            // With attackPositionX = 3 or -3, a floor whose isRight is true gives x = -3 and any
            // other floor gives x = 3; y and z keep the current position.
            vEndPosition.x = mActiveFloor.isRight ? -Mathf.Abs(attackPositionX) : Mathf.Abs(attackPositionX);

            vStateGotoAttackPosition.endPosition = vEndPosition;

            activateState(vStateGotoAttackPosition);
        }
        else if (aEntityState.stateType == EntityStateBase.Type.GOTO_POSITION &&
            aEntityState.name.Equals(STATE_GOTO_ATTACK_POSITION))
        {
            // Only the attack-position walk leads to the ready state; the win-position walk falls
            // through with nothing done here.
            StartCoroutine(setReadyToAttackCourntine());
        }
        
    }

    /// <summary>
    /// mHaveHit is set first so that gameOverCallback(false) plays the death animation; otherwise
    /// the state manager handles the death.
    /// </summary>
    public void enemyHit(EnemyBase aEnemyBase)
    {
        mHaveHit = true;

        // if game is over
        if (MKGameDataManager.getInstance().isGameOver())
        {
            gameOverCallback(false);
        }
        else
        {
            MrPlayerStateManager.getInstance().die();
        }
    }

    /// <summary>
    /// Faces the hero by the sign of the x scale: negative on a floor whose isRight is true,
    /// positive otherwise, keeping the magnitude and forcing z to 1.
    /// </summary>
    private void updateScaleIdleDir() {
        if (mActiveFloor.isRight) {
            transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, 1f);
        }
        else {
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, 1f);
        }
    }

    /// <summary>
    /// Same sign rule by target: negative x scale when the target lies to the right of the hero,
    /// positive when it is level or to the left.
    /// </summary>
    private void updateScaleDir(Vector3 aEndPosition) {
            if (aEndPosition.x > transform.position.x)
            {
                transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, 1f);
            }
            else
            {
                transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, 1f);
            }
    }

    /// <summary>
    /// The state switches before the delay, so attack input is accepted at once, while the manager
    /// hears of readiness only after delayToReady.
    /// </summary>
    private IEnumerator setReadyToAttackCourntine()
    {
        updateScaleIdleDir();
        mhSprite.idleAnimation();
        mhWeaponControls.fixHorizontal = false;

        activateState(getState(STATE_READY_TO_ATTACK));
        yield return new WaitForSeconds(delayToReady.value);
        MrPlayerStateManager.getInstance().playerReadyToAttack();
    }

    /// <summary>
    /// Stops any held attack and unfixes aiming before the delay so firing does not carry on during
    /// the walk.
    /// </summary>
    private IEnumerator setGotoNextFloorCourntine()
    {
        mhWeaponControls.attackStop();
        mhSprite.idleAnimation();
        mhWeaponControls.fixHorizontal = false;

        yield return new WaitForSeconds(delayToNextFloor.value);

        EntityStateGotoStairsUp vStateGotoStairsUp = (EntityStateGotoStairsUp)getState(EntityStateGotoStairsUp.Type.GOTO_STAIRS_UP_STEPS);

        mhSprite.runAnimation();
        activateState(vStateGotoStairsUp);

        MrPlayerStateManager.getInstance().walkToNextFloor(mActiveFloor);

        if(mhSprite.character.WeaponType == WeaponType.Firearms1H ||
            mhSprite.character.WeaponType == WeaponType.Firearms2H) {
            // Reloads only a firearm that has fired at least once, while bullets remain and rage
            // is off.
            if(mhSprite.character.Firearm.AmmoShooted > 0 
                && WeaponManager.getInstance().bulletData.bulletCount > 0
                && !MrPlayerStateManager.getInstance().isRage) {
                mhSprite.character.Firearm.Fire.Reload();
            }
        }
    }

    private void gameStartCallback()
    {
        mActiveFloor = FloorsManager.getInstance().getFloor(0, 0);

        StartCoroutine(setGotoNextFloorCourntine());
    }

    /// <summary>
    /// A win and a loss without an enemy hit only stop the attack; the death animation and state
    /// follow only a loss after a hit.
    /// </summary>
    private void gameOverCallback(bool aIsGameWin)
    {
        // stop attack
        mhWeaponControls.attackStop();

        if(aIsGameWin)
        {
        }
        else if (mHaveHit) // hit by enemy
        {
            mhSprite.character.Animator.SetBool("DieBack", true);
            mhSprite.character.Animator.SetInteger("Dead", 1);
            activateState(getState(STATE_DIE));
        }
    }

    private void floorClearedCallback(Floor aFloor)
    {
        EntityStateBase vActiveState = getActiveState();

        // A dead hero stays put when its floor clears.
        if (vActiveState.name.Equals(STATE_DIE)) { return; }

        StartCoroutine(setGotoNextFloorCourntine());
    }

    private void mrPlayerRevivedCallback()
    {
        mHaveHit = false;
    }


    // *** callbacks

    private void switchWeaponDownCallback()
    {
        WeaponSettingManager.getInstance().nextAtiveWeapon(1);
    }

    /// <summary>
    /// Only acts while the sword has charges left; it switches to melee in every state but swings
    /// only in the ready state, and addBullet(0) is called whether or not the swing ran.
    /// </summary>
    private void slashDownCallback()
    {
        if(mhWeaponControls.sword.isCanHit) {
            mhWeaponControls.switchWeapon(true);
            EntityStateBase vActiveState = getActiveState();

            if (vActiveState.name.Equals(STATE_READY_TO_ATTACK))
            {
                mhWeaponControls.meleeAttack();
            }

            WeaponManager.getInstance().bulletData.addBullet(0);
        }
    }

    /// <summary>
    /// Press and release are paired: start and stop both need the ready state, so a release after
    /// leaving it does not stop the attack; setGotoNextFloorCourntine stops it instead.
    /// </summary>
    private void attackDownCallback()
    {
        EntityStateBase vActiveState = getActiveState();

        if(vActiveState.name.Equals(STATE_READY_TO_ATTACK))
        {
            mhWeaponControls.attackStart();
        }
    }

    private void attackUpCallback()
    {
        EntityStateBase vActiveState = getActiveState();

        if (vActiveState.name.Equals(STATE_READY_TO_ATTACK))
        {
            mhWeaponControls.attackStop();
        }
    }

    /// <summary>
    /// Aim activation cycles the weapon like the switch button and also unfixes horizontal aiming.
    /// </summary>
    private void aimActivateCallback()
    {
        WeaponSettingManager.getInstance().nextAtiveWeapon(1);
        mhWeaponControls.fixHorizontal = false;
    }
}
