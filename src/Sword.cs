/*
 * Melee hitbox with limited slashes: swordEnable spends one charge in the nested SwordHitData,
 * clears the list of enemies hit and turns on a trigger collider. While the collider is on,
 * OnTriggerEnter2D damages each enemy at most once per slash and hits shields, until swordDisable
 * turns it off. SwordHitData holds the charges, runs a cooldown in Update once they reach zero,
 * refills them and raises events that other code can subscribe to. A custom animation event spawns
 * a slash effect on the side the sword faces.
 */
using Assets.HeroEditor.Common.CharacterScripts;
using System.Collections.Generic;
using UnityEngine;

/**
 * The melee weapon.
 */
public class Sword : MonoBehaviour
{
    public List<string> slashSounds;
    public List<string> impactSounds;

    public GameObject slahsHitParticlePrefab;

    public GameObject slashEffectLeftPrefab;
    public GameObject slashEffectRightPrefab;
    public Transform slashEffectTransform;

    public AnimationEvents animationEvent;
    
    public SwordSetting swordSetting;

    private BoxCollider2D mBoxCollider2D;
    private AudioSource mAudioSource;

    /// <summary>
    /// Lets only the first enemy damaged in a slash play an impact sound.
    /// </summary>
    private bool mIsPlayImpact;
    /// <summary>
    /// Instance IDs of enemies already touched in the current slash; swordEnable clears it.
    /// </summary>
    private List<int> mEnemiesHited;
    private SwordHitData mSwordHitData;

    public SwordHitData swordHitData { get { return mSwordHitData; } }

    /// <summary>
    /// Read by MrPlayer's slash callback to refuse a slash with no charges left.
    /// </summary>
    public bool isCanHit { get { return mSwordHitData.isCanHit; } }

    private void Start()
    {
        mSwordHitData = new SwordHitData(swordSetting);
        mEnemiesHited = new List<int>();
        mBoxCollider2D = GetComponent<BoxCollider2D>();
        mAudioSource = GetComponent<AudioSource>();
        // The hitbox stays off until an attack calls swordEnable.
        mBoxCollider2D.enabled = false;

        if (animationEvent != null)
        {
            animationEvent.OnCustomEvent += animationCustomEvent;
        }
    }

    private void Update()
    {
        // Advances the cooldown every frame, which refills charges even while no attack runs.
        mSwordHitData.update();
    }

    /// <summary>
    /// Opens one slash; the hit call does nothing once charges are zero, so the swing still plays
    /// and damages.
    /// </summary>
    public void swordEnable()
    {
        mEnemiesHited.Clear();
        mBoxCollider2D.enabled = true;
        mIsPlayImpact = true;

        if(slashSounds.Count > 0)
        {
            MKAudioManager.getInstance().playSound(slashSounds[Random.Range(0, slashSounds.Count)]);
        }

        mSwordHitData.hit();
    }

    public void swordDisable()
    {
        mBoxCollider2D.enabled = false;
    }

    private void swordReady()
    {

    }

    private void attackOver()
    {

    }

    private void OnTriggerEnter2D(Collider2D aOther)
    {
        // After game over, contacts are ignored.
        if(MKGameDataManager.getInstance().isGameOver()) { return; }

        if (aOther.CompareTag("enemy"))
        {
            EnemyBase vEnemyBase = aOther.gameObject.GetComponent<EnemyBase>();

            bool vIsEnemyHited = false;

            foreach(int vHitedId in mEnemiesHited)
            {
                if(vHitedId == vEnemyBase.GetInstanceID()) {
                    vIsEnemyHited = true;
                    break;
                }
            }

            if(vIsEnemyHited == false) {
                // An enemy is recorded even if already dead, so it cannot count later in the same
                // slash.
                mEnemiesHited.Add(vEnemyBase.GetInstanceID());

                if(vEnemyBase.isDie == false) {
                    if(vEnemyBase.particleSlashZone) {
                        Instantiate(slahsHitParticlePrefab,
                            vEnemyBase.particleSlashZone.getRandomPosition(),
                            Quaternion.identity);
                    }

                    // Deals 1 melee damage with a push along x: (1, 0) when the world x scale is
                    // negative, (-1, 0) otherwise.
                    vEnemyBase.hit(1, false, null, EnemyBase.HitType.MELEE, new Vector2(transform.lossyScale.x < 0f ? 1 : -1, 0f));

                    if(mIsPlayImpact) {
                        mIsPlayImpact = false;

                        if(impactSounds.Count > 0) {
                            MKAudioManager.getInstance().playSound(impactSounds[Random.Range(0, impactSounds.Count)]);
                        }
                    }
                }
            }
        }
        else if (aOther.CompareTag("shield"))
        {

            Shield vShield = aOther.gameObject.GetComponent<Shield>();

            if(vShield.isDie == false) {
                // Shields are not recorded in mEnemiesHited, so every new trigger entry in a slash
                // hits again.
                vShield.hit(1, null, EnemyBase.HitType.MELEE, new Vector2(transform.lossyScale.x < 0f ? 1 : -1, 0f));
            }
        }

    }

    private void animationCustomEvent(string aEventName)
    {
        if(aEventName.Equals("slashStart"))
        {
            // A positive world x scale spawns the left effect 0.5 units left of
            // slashEffectTransform; otherwise the right effect goes 0.5 units right.
            if(transform.lossyScale.x > 0f) {
                Instantiate(slashEffectLeftPrefab,
                    slashEffectTransform.position + Vector3.left * 0.5f,
                    Quaternion.identity);
            }
            else {
                Instantiate(slashEffectRightPrefab,
                    slashEffectTransform.position + Vector3.right * 0.5f,
                    Quaternion.identity);
            }
        }
    }

    /// <summary>
    /// Charge counter with cooldown; starts full, with the cooldown timer at its full length.
    /// </summary>
    public class SwordHitData
    {
        private int mHitsNow;
        private float mCooldownTimeNow;

        private SwordSetting mSwordSetting;

        /// <summary>
        /// Each event starts with an empty handler, so it can be invoked without a null check when
        /// nobody has subscribed.
        /// </summary>
        private event HitCountUpdateListener mHitCountUpdateListeners = (aHitCount) => { };
        private event HitEnabledListener mHitEnabledListeners = () => { };
        private event HitDisabledListener mHitDisabledListeners = () => { };
        private event CooldownUpdatedListener mCooldownUpdatedListeners = (aProgress) => { };

        public SwordHitData(SwordSetting aSwordSetting)
        {
            mSwordSetting = aSwordSetting;
            mHitsNow = mSwordSetting.hitCount;
            mCooldownTimeNow = mSwordSetting.cooldownTime;
        }

        public int hitCount { get { return mHitsNow; } }
        public bool isCanHit { get { return mHitsNow > 0; } }

        /// <summary>
        /// The disabled event fires only on the step from one charge to zero, and a call at zero
        /// changes nothing.
        /// </summary>
        public void hit()
        {
            if(isCanHit)
            {
                --mHitsNow;
                mHitCountUpdateListeners(mHitsNow);

                if(!isCanHit) {
                    mHitDisabledListeners();
                }
            }
        }

        /// <summary>
        /// Example with cooldownTime 2: after 0.5 s at zero charges, progress is 1 - 1.5 / 2 =
        /// 0.25; the timer refills once it drops below zero, so the last progress reported can be a
        /// little above 1.
        /// </summary>
        public void update()
        {
            if(!isCanHit)
            {
                mCooldownTimeNow -= Time.deltaTime;

                mCooldownUpdatedListeners(1f - mCooldownTimeNow / mSwordSetting.cooldownTime);

                if(mCooldownTimeNow < 0f)
                {
                    // Charges and timer reset together, then listeners hear the enabled event
                    // before the new count.
                    mHitsNow = mSwordSetting.hitCount;
                    mCooldownTimeNow = mSwordSetting.cooldownTime;
                    mHitEnabledListeners();
                    mHitCountUpdateListeners(mHitsNow);
                }
            }
        }

        public void addHitCountUpdateListener(HitCountUpdateListener aListener) { mHitCountUpdateListeners += aListener; }
        public void removeHitCountUpdateListener(HitCountUpdateListener aListener) { mHitCountUpdateListeners -= aListener; }

        public void addHitEnabledListener(HitEnabledListener aListener) { mHitEnabledListeners += aListener; }
        public void removeHitEnabledListener(HitEnabledListener aListener) { mHitEnabledListeners -= aListener; }

        public void addHitDisabledListener(HitDisabledListener aListener) { mHitDisabledListeners += aListener; }
        public void removeHitDisabledListener(HitDisabledListener aListener) { mHitDisabledListeners -= aListener; }

        public void addCooldownUpdatedListener(CooldownUpdatedListener aListener) { mCooldownUpdatedListeners += aListener; }
        public void removeCooldownUpdatedListener(CooldownUpdatedListener aListener) { mCooldownUpdatedListeners -= aListener; }

        public delegate void HitCountUpdateListener(int aHitCount);
        public delegate void HitEnabledListener();
        public delegate void HitDisabledListener();
        public delegate void CooldownUpdatedListener(float aProgress);
    }
}
