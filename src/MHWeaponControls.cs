/*
 * Aims the character's weapon arm at a target after each frame and switches the Character between
 * gun and melee weapons. Start subscribes to animation events, bullet count changes and
 * active-weapon changes; OnDestroy removes the bullet and weapon listeners. Two end-of-frame waits
 * later, Start forces the active gun onto the Character. attackStart sends gun attacks to
 * fire-button flags that are set a frame later, and melee attacks to a Slash trigger plus a
 * half-second check that can switch back to the gun. LateUpdate picks the arm and weapon transform
 * by WeaponType, and RotateArm turns that arm within clamp bounds.
 */
using Assets.HeroEditor.Common.CharacterScripts;
using HeroEditor.Common.Enums;
using HeroEditor.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Control weapon faces to mouse direction. Arms also rotates separately form the body.
/// </summary>
public class MHWeaponControls : MonoBehaviour
{
    public Transform parentTransform;
    public Character Character;
    public Transform ArmL;
    public Transform ArmR;

    /// <summary>
    /// Start sets this to true. While true, LateUpdate aims at a fixed point ahead of and below the
    /// arm instead of the mouse, and attackStart does not fire guns.
    /// </summary>
    private bool mFixHorizontal;
    /// <summary>
    /// When set, LateUpdate flips parentTransform's x scale, toward the mouse for guns or toward a
    /// nearby enemy for melee.
    /// </summary>
    private bool mIsControlFlipParent;

    /// <summary>
    /// Name of the sprite group last applied to the Character, compared by switchWeaponType to skip
    /// reapplying the same weapon.
    /// </summary>
    private String mNameWeapon;

    public AnimationEvents mhAnimationEvents;
    public Sword sword;

    /// <summary>
    /// Clamp bounds in degrees for the arm's local z rotation. RotateArm shifts both by the weapon
    /// offset angle before clamping.
    /// </summary>
    public float angleClampingMin;
    public float angleClampingMax;

    public bool IsControlFlipParent {
        get { return mIsControlFlipParent; }
        set { mIsControlFlipParent = value; }
    }
    public bool fixHorizontal {
        get { return mFixHorizontal; }
        set { mFixHorizontal = value; }
    }

    void Start ()
    {
        mNameWeapon = "noWeapon";

        mFixHorizontal = true;

        StartCoroutine(startAfter());

        mhAnimationEvents.OnCustomEvent += weaponEventCallback;

        WeaponManager.getInstance().bulletData.addSetBulletCountListener(setBulletCountCallback);
        WeaponSettingManager.getInstance().addNewActiveWeaponListener(newActiveWeaponCallback);
    }

    void OnDestroy()
    {
        WeaponManager.getInstance().bulletData.removeSetBulletCountListener(setBulletCountCallback);
        WeaponSettingManager.getInstance().removeNewActiveWeaponListener(newActiveWeaponCallback);
    }

    /// <summary>
    /// With aIsMelee true, switchWeaponType returns before touching any sprite, so only the gun
    /// path reassigns the Character.
    /// </summary>
    public void switchWeapon(bool aIsMelee)
    {
        if(aIsMelee)
            switchWeaponType(WeaponSettingManager.getInstance().getMeleeActive(), true);
        else
            switchWeaponType(WeaponSettingManager.getInstance().getGunActive(), false);
    }

    public void meleeAttack()
    {
        switchWeaponType(WeaponSettingManager.getInstance().getMeleeActive(), true);

        // Releases the fire flags so a held gun trigger does not keep firing during the slash.
        attackStop();

        if(sword.isCanHit)
        {
            Character.Animator.SetTrigger("Slash");
            // Checks after the swing whether to return to the gun.
            StartCoroutine(checkMelee());
        }
            
    }

    public void gunAttackStart()
    {
        if(Character.WeaponType == WeaponType.Firearms1H || Character.WeaponType == WeaponType.Firearms2H)
            StartCoroutine(setAttackEndFrame());
    }

    /// <summary>
    /// A matching name without aForce only allows a reload and then returns. Otherwise the gun's
    /// params, sprites and type are applied, the Character is rebuilt, and WeaponManager is told
    /// the new type.
    /// </summary>
    private void switchWeaponType(SpriteGroupEntry aSpriteGroupEntry, bool aIsMelee, bool aForce = false)
    {
        //비교는 Meelee, Firearm2(GunSystem 참고*)만 하고 아닌 경우no Weapon 이다...
        if (aSpriteGroupEntry.Name.Equals(mNameWeapon) && !aForce)
        {
            //(무기 종류) 같으나 ammo count가 다른 경우, 총검의 경우 계속 DeckGun으로 유지된다......
            if(Character.WeaponType == WeaponType.Firearms1H || Character.WeaponType == WeaponType.Firearms2H)
            {
                // Reloads only if shots have been fired and exactly one weapon is opened.
                if(Character.Firearm.AmmoShooted > 0 && WeaponSettingManager.getInstance().weaponUpgradeSettings.getOpenedWeaponDatas().Count == 1)
                {
                    Character.Firearm.Fire.Reload();
                }
            }
            return;
        }

        if (aIsMelee)
            return;

        sword.swordDisable();

        mNameWeapon = aSpriteGroupEntry.Name;

        //Reload 시 총이 나오는 문제 해결(애니메이션이 끝나면 PrimaryMeleeWeapon 이 사용되는것 같다)
        Character.PrimaryMeleeWeapon = null;

        Character.Firearm.Params = WeaponSettingManager.getInstance().getGunParamsActive();
        Character.Firearms = aSpriteGroupEntry.Sprites;
        Character.WeaponType = WeaponSettingManager.getInstance().getGunParamsActive().weaponType;

        // These run after params, sprites and type are all assigned, so the rebuild uses the new
        // weapon.
        Character.UpdateAnimationParams();
        Character.Initialize();
        Character.ResetAnimation();
        WeaponManager.getInstance().weaponSwitch(Character.WeaponType);
    }

    private IEnumerator startAfter()
    {
        // Two waits push the forced gun switch past the current frame and the next one. aForce
        // bypasses the name check.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        switchWeaponType(WeaponSettingManager.getInstance().getGunActive(), false, true);
    }

    private IEnumerator setAttackEndFrame()
    {
        yield return new WaitForEndOfFrame();

        // Presses the trigger only while bullets remain. The flags stay set until attackStop
        // clears them.
        if (WeaponManager.getInstance().bulletData.bulletCount > 0)
        {
            Character.Firearm.Fire.FireButtonDown = true;
            Character.Firearm.Fire.FireButtonPressed = true;
            Character.Firearm.Fire.FireButtonUp = false;
        }
    }

    private IEnumerator checkMelee()
    {
        yield return new WaitForSeconds(0.5f);

        // After 0.5 s, returns to the gun only if the character is still melee, the sword can no
        // longer hit, at least one weapon is opened and bullets remain.
        if (Character.WeaponType == WeaponType.Melee1H && !sword.isCanHit && WeaponSettingManager.getInstance().weaponUpgradeSettings.getOpenedWeaponDatas().Count > 0 && WeaponManager.getInstance().bulletData.bulletCount > 0)
        {
            switchWeaponType(WeaponSettingManager.getInstance().getGunActive(), false, true);
            WeaponManager.getInstance().bulletData.addBullet(0);
        }
    }

    public void attackStart()
    {
        if (Character.WeaponType == WeaponType.Firearms1H || Character.WeaponType == WeaponType.Firearms2H)
        {
            if(!fixHorizontal)
            {
                gunAttackStart();
            }
               
        }
        else
        {
            meleeAttack();
        }
    }

    public void attackStop()
    {
        Character.Firearm.Fire.FireButtonDown = false;
        Character.Firearm.Fire.FireButtonPressed = false;
        Character.Firearm.Fire.FireButtonUp = true;
    }

    public void LateUpdate()
    {
        // Skips aiming while dead or when time is scaled below 0.1.
        if (Character.Animator.GetInteger("Dead") > 0 || Time.timeScale < 0.1f)
        {
            return;
        }

        Transform rm; // Rotated arm.
        Transform weapon; // Weapon. Firearm, Bows should have their own weapons, for another cases will be used default parameters.

        switch (Character.WeaponType)
        {
            case WeaponType.Bow:
                rm = ArmL;
                weapon = Character.BowRenderers[3].transform;
                break;

            case WeaponType.Firearms1H:
            case WeaponType.Firearms2H:
                rm = ArmR;
                weapon = Character.Firearm.FireTransform;
                break;

            case WeaponType.Melee1H:
            case WeaponType.Melee2H:

                // Melee weapons never rotate an arm. They only flip to face the enemy EnemyManager
                // returns, with scale -1 when that enemy is to the right.
                if (mIsControlFlipParent)
                {
                    EnemyBase enemyBase = EnemyManager.getInstance().getNearXEnemy(parentTransform, 1.5f, true);
                    if (enemyBase != null)
                    {
                        parentTransform.localScale = new Vector3((enemyBase.transform.position.x > parentTransform.position.x) ? -1 : 1, 1, 1);
                    }
                }
                
                return;

            default:
                return;
        }

        Vector2 target = Vector2.zero;

        if(mFixHorizontal)
        {
            // Fixed target is 175 units ahead in the facing direction, taken from the sign of
            // lossyScale.x, and 100 units below the arm.
            target = rm.position + new Vector3(175 * (Character.transform.lossyScale.x > 0 ? 1 : -1), -100, 0);
        }
        else
        {
            target = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            if (mIsControlFlipParent)
            {
                //Flips character depending on mouse position (should be disabled in local multiplayer mode).
                parentTransform.localScale = new Vector3(target.x > parentTransform.position.x ? -1 : 1, 1, 1);
            }
        }
            

        RotateArm(rm, weapon, target, angleClampingMin, angleClampingMax);
    }

    public void RotateArm(Transform aRm, Transform aWeapon, Vector2 aTarget, float aAngleMin, float aAngleMax)
    {
        // Because the target is in the arm's local space, the computed angle is relative and is
        // later added to the arm's current rotation.
        aTarget = aRm.transform.InverseTransformPoint(aTarget); // Convert from world to local space.
        var targetAngle = Vector2.SignedAngle(Vector2.right, aTarget); // Calculate target angle.
        // Offset between the weapon's forward axis and the arm's, negated when the weapon is
        // mirrored, so the weapon rather than the arm points at the target.
        var weaponAngle = Vector2.SignedAngle(aWeapon.right, aRm.transform.right) * Math.Sign(aWeapon.lossyScale.x); // Calculate weapon offset angle (based on used sprite).
        var distanceToTarget = aTarget.magnitude; // Get distance between rotated point and mouse position.

        // Fix for zero distance.
        if (distanceToTarget < 1)
        {
            distanceToTarget = 1;
        }

        // Perpendicular distance from the weapon's axis to the arm pivot. Dividing it by the
        // target distance gives the extra turn that lines the weapon's axis up with the target.
        var armYFactor = aWeapon.InverseTransformPoint(aRm.transform.position).y; // Weapon.InverseTransformPoint.y - just flip the value (~> -320 for 640).

        var adjustAngle = Mathf.Asin(armYFactor / distanceToTarget) * Mathf.Rad2Deg; // Calculate angle to rotate around center point (Y is target distance).
        var angle = targetAngle + weaponAngle + adjustAngle;

        // Apply low and top clamp bounds.
        aAngleMin += weaponAngle;
        aAngleMax += weaponAngle;
        var currentAngle = aRm.transform.localEulerAngles.z;

        // Maps 0..360 to -180..180, so 350 becomes -10 and compares correctly with the bounds.
        if (currentAngle > 180)
        {
            currentAngle -= 360;
        }

        // Example: current -10, relative angle 30, bounds -40..0 after offset. -10 + 30 = 20
        // exceeds 0, so the arm is set to 0. With a relative angle of 5 the result would be -5.
        if (currentAngle + angle > aAngleMax)
        {
            angle = aAngleMax;
        }
        else if (currentAngle + angle < aAngleMin)
        {
            angle = aAngleMin;
        }
        else
        {
            angle += currentAngle;
        }

        aRm.transform.localEulerAngles = new Vector3(0, 0, angle);
    }

    IEnumerator ammoIsOutCoroutine()
    {
        // Waits 0.3 s and stops firing only if the count is still empty by then.
        yield return new WaitForSeconds(0.3f);

        if (WeaponManager.getInstance().bulletData.bulletCount <= 0)
        {
            attackStop();
        }
    }

    /// <summary>
    /// Animation events switch the sword's hit state on "Hit" and off on "hitFinish". Other names
    /// are ignored.
    /// </summary>
    void weaponEventCallback(string aEventName)
    {
        switch (aEventName)
        {
            case "Hit":
                sword.swordEnable();
                break;
            case "hitFinish":
                sword.swordDisable();
                break;
        }
    }

    void setBulletCountCallback(int aBulletCount, bool aWasEmpty)
    {
        // Only an empty or negative count starts the out-of-ammo check.
        if (aBulletCount <= 0)
        {
            StartCoroutine(ammoIsOutCoroutine());
        }
            
    }

    /// <summary>
    /// Any change of active weapon re-equips the active gun. The passed data is not read.
    /// </summary>
    void newActiveWeaponCallback(WeaponUpgradeSettings.WeaponData aWeaponData)
    {
        switchWeapon(false);
    }
}
