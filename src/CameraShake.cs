/*
 * Shakes the camera's local position when a barrel or landmine explodes, an enemy takes a melee
 * hit or a bullet is created. Each event copies its own duration and amplitude into shared state
 * and sets the shake flag. Update then jitters the position each frame until the time runs out,
 * then returns to rest. A later event overwrites a running shake, except bullet creation, which
 * starts one only when none is running. Each data block has its own enable flag.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    /// <summary>
    /// Per-event tuning; shakeAmount is the radius of the random offset.
    /// </summary>
    [System.Serializable]
    public class ExplosionData
    {
        public bool isWork;
        public float shakeTime;
        public float shakeAmount = 0.7f;
    }

    public ExplosionData barrelExplosionData;
    public ExplosionData lanmineExplosionData;
    public ExplosionData meleeImpactShakeData;
    public ExplosionData bulletCreatedShakeData;

    private float mShakeNow;
    private float mShakeAmount = 0.7f;
    private bool mIsShake;

    private void Start()
    {
        mIsShake = false;

        // Each subscription here is removed in OnDestroy; any new one needs a matching removal
        // there.
        ActiveGameObjectsManager.getInstance().addBarrelExplosionListener(barrelExplosionCallback);
        ActiveGameObjectsManager.getInstance().addLandmineExplosionListener(lanmineExplosionCallback);
        EnemyManager.getInstance().addHitListener(enemyHitCallback);
        WeaponManager.getInstance().bulletData.addBulletCreatedListener(bulletCreatedCallback);
    }

    private void OnDestroy()
    {
        ActiveGameObjectsManager.getInstance().removeBarrelExplosionListener(barrelExplosionCallback);
        ActiveGameObjectsManager.getInstance().removeLandmineExplosionListener(lanmineExplosionCallback);
        EnemyManager.getInstance().removeHitListener(enemyHitCallback);
        WeaponManager.getInstance().bulletData.removeBulletCreatedListener(bulletCreatedCallback);
    }

    private void Update()
    {
        if (mIsShake)
        {
            if (mShakeNow > 0)
            {
                // A random point inside a circle of radius mShakeAmount; z is then forced back to
                // -10, so only x and y move.
                transform.localPosition = Random.insideUnitCircle * mShakeAmount;
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -10);

                // Unscaled time keeps the shake's real duration the same when the time scale is
                // slowed or zero.
                mShakeNow -= Time.unscaledDeltaTime;
            }
            else
            {
                mIsShake = false;

                // The rest position is the local origin at z -10.
                transform.localPosition = new Vector3(0, 0, -10);
            }
        }
    }

    private void barrelExplosionCallback(Barrel aBarrel)
    {
        if (barrelExplosionData.isWork)
        {
            mShakeNow = barrelExplosionData.shakeTime;
            mShakeAmount = barrelExplosionData.shakeAmount;

            mIsShake = true;
        }
    }

    private void lanmineExplosionCallback(Landmine aLandmine)
    {
        if (lanmineExplosionData.isWork)
        {
            mShakeNow = lanmineExplosionData.shakeTime;
            mShakeAmount = lanmineExplosionData.shakeAmount;

            mIsShake = true;
        }
    }

    private void enemyHitCallback(EnemyBase aEnemy, EnemyBase.HitType aHitType, int aDamage, bool aIsHeadshot, bool aIsDie, int aHealthNow, int aHealthStart)
    {
        // Only melee hits shake; the other hit details are ignored.
        if (meleeImpactShakeData.isWork && aHitType == EnemyBase.HitType.MELEE)
        {
            mShakeNow = meleeImpactShakeData.shakeTime;
            mShakeAmount = meleeImpactShakeData.shakeAmount;

            mIsShake = true;
        }
    }

    private void bulletCreatedCallback()
    {
        // Bullet shakes never override a running shake, so rapid fire does not keep extending it.
        if (bulletCreatedShakeData.isWork && mIsShake == false)
        {
            mShakeNow = bulletCreatedShakeData.shakeTime;
            mShakeAmount = bulletCreatedShakeData.shakeAmount;

            mIsShake = true;
        }
    }
}
