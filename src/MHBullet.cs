/*
 * Bullet projectile that records what it touched in Bang and resolves the hit on the next Update.
 * Start reads damage and the kill-one-shot flag from the active weapon's firearm setting and
 * reports the new bullet to WeaponManager's bullet data. Update checks shield, barrel, then enemy.
 * The first target whose hit method accepts the bullet spawns the impact effect, runs the base
 * Bang and clears mIsWork, so every later contact is ignored.
 */
using Assets.HeroEditor.Common.CharacterScripts;
using UnityEngine;

public class MHBullet : Projectile
{
    public GameObject impactPrefab;
    private int mDamage = 1;
    /// <summary>
    /// False until Start runs, and false again after a hit is accepted; Bang and the three bang
    /// methods return early while it is false.
    /// </summary>
    private bool mIsWork = false;
    /// <summary>
    /// One pending collider per target kind; Bang fills them and the matching bang method consumes
    /// and clears them on the next Update.
    /// </summary>
    private Collider2D mHitEnemyCollider = null;
    private Collider2D mHitBarrelCollider = null;
    private Collider2D mHitShieldCollider = null;
    private bool mKillOneShot = false;
    void Start()
    {
        // The bullet is destroyed after 5 seconds even if it never hits anything.
        Destroy(gameObject, 5);
        mHitEnemyCollider = null;
        mHitBarrelCollider = null;
        mHitShieldCollider = null;
        mIsWork = true;
        FirearmSetting firearmSetting = WeaponSettingManager.getInstance().getWeaponDataActive().firearmSetting;
        init(firearmSetting.damage, firearmSetting.killOneShot);
        WeaponManager.getInstance().bulletData.addBullet(-1);
        WeaponManager.getInstance().bulletData.bulletCreated();
    }
    public void init(int aDamage, bool aKillOneShot)
    {
        mDamage = aDamage;
        mKillOneShot = aKillOneShot;
    }
    private void Update()
    {
        // Order matters: if a shield and an enemy are both recorded in one frame and the shield
        // accepts the hit, mIsWork becomes false and the enemy is skipped.
        bangShield();
        bangBarrel();
        bangEnemy();
    }
    private void bangEnemy()
    {
        if (!mIsWork || mHitEnemyCollider == null) {
            return;
        }
        EnemyBase enemyBase = mHitEnemyCollider.gameObject.GetComponent<EnemyBase>();
        // The enemy's hit result decides whether the bullet is spent; the velocity is passed along
        // with the hit collider.
        if (enemyBase.hit(mDamage, mKillOneShot, mHitEnemyCollider, EnemyBase.HitType.BULLET, GetComponent<Rigidbody2D>().velocity))
        {
            if (impactPrefab != null)
            {
                GameObject burstParticle = Instantiate(impactPrefab);
                burstParticle.transform.position = transform.position;
                // The bullet's z angle becomes the effect's x rotation, with y fixed at -90
                // degrees.
                burstParticle.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.z, -90f, 0f);
            }
            // Calls the base implementation directly, because the override below only records
            // colliders.
            base.Bang(mHitEnemyCollider);
            mIsWork = false;
        }
        // Cleared whether or not the hit was accepted, so a rejected hit lets the bullet keep
        // flying.
        mHitEnemyCollider = null;
    }
    private void bangBarrel()
    {
        if (!mIsWork || mHitBarrelCollider == null)
        {
            return;
        }
        Barrel barrel = mHitBarrelCollider.gameObject.GetComponent<Barrel>();
        if (barrel.hit(mDamage))
        {
            if (impactPrefab != null)
            {
                GameObject burstParticle = Instantiate(impactPrefab);
                burstParticle.transform.position = transform.position;
                burstParticle.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.z, -90f, 0f);
            }
            base.Bang(mHitBarrelCollider);
            mIsWork = false;
        }
        mHitBarrelCollider = null;
    }
    private void bangShield()
    {
        if (!mIsWork || mHitShieldCollider == null)
        {
            return;
        }
        Shield shield = mHitShieldCollider.gameObject.GetComponent<Shield>();
        if (shield.hit(mDamage, mHitShieldCollider, EnemyBase.HitType.BULLET, GetComponent<Rigidbody2D>().velocity))
        {
            if (impactPrefab != null)
            {
                GameObject burstParticle = Instantiate(impactPrefab);
                burstParticle.transform.position = transform.position;
                burstParticle.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.z, -90f, 0f);
            }
            base.Bang(mHitShieldCollider);
            mIsWork = false;
        }
        mHitShieldCollider = null;
    }
    protected override void Bang(Collider2D aOther)
    {
        if (!mIsWork) {
            return;
        }
        if (aOther.CompareTag("enemy")) {
            mHitEnemyCollider = aOther;
        } else if (aOther.CompareTag("barrel")) {
            mHitBarrelCollider = aOther;
        } else if (aOther.CompareTag("shield")) {
            mHitShieldCollider = aOther;
        }
    }
}
