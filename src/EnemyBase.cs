/*
 * Shared behaviour for enemies. init sets the floor, health and an optional skin swap. hit applies
 * damage with headshot scaling and one-shot kills, notifies the registered hit listeners and
 * EnemyManager, flashes the sprite on melee hits, and calls onDied once health reaches zero.
 * onDied either splits the character into flying head and body pieces or plays a death animation
 * and enters the empty die state; subclasses extend it. While alive, touching player or VIP
 * colliders reports the contact, and every enemy destroys itself when the player is revived.
 */
using UnityEngine;
using Assets.HeroEditor.Common.CharacterScripts;
using System.Collections.Generic;

public class EnemyBase : EntityBase
{
    /// <summary>
    /// Each subclass reports its kind through the enemyType property. hit never applies a one-shot
    /// kill to BOSS.
    /// </summary>
    public enum EnemyType {WALK, WALK_HEALTH, WALK_SHIELD, BOSS, WALK_DYNAMITE}; 
    /// <summary>
    /// How the damage was dealt. Only BULLET can score a headshot or a one-shot kill, and only
    /// BULLET selects the bullet death animation in onDied.
    /// </summary>
    public enum HitType {BULLET, MELEE, BARREL, LANDMINE}
    /// <summary>
    /// State names looked up with getState. STATE_DIE is registered in start as an empty state, so
    /// activating it gives the dead enemy no movement state.
    /// </summary>
    protected const string STATE_GOTO_ATTACK_POSITION = "stateGotoAttackPosition";
    protected const string STATE_DIE = "stateDie";

    /// <summary>
    /// Prefabs and anchor used by the headshot death in onDied. The split-body effect needs both
    /// dead prefabs; the GFX also needs its own prefab and position.
    /// </summary>
    [System.Serializable]
    public class HeadshotDieData
    {
        public GameObject deadHeadPrefab;
        public GameObject deadBodyPrefab;
        public GameObject headShotGFXPrefab;
        public Transform headShotGFXPosition;
    }

    /// <summary>
    /// Arguments are the damage after headshot scaling, whether this hit killed, health after
    /// clamping at zero, and the starting health.
    /// </summary>
    public delegate void HitListener(int aDamage, bool aIsDie, int aHealthNow, int aHealthStart);

    /// <summary>
    /// Compared by instance id with the collider passed to hit to detect a headshot.
    /// </summary>
    public BoxCollider2D headshotCollider;
    public EnemyParticleSlashZone particleSlashZone;
    /// <summary>
    /// Starts with an empty delegate, so hit can invoke it without a null check; adding and
    /// removing listeners never drops that empty one.
    /// </summary>
    protected event HitListener mHitListeners = delegate {};
    public HeadshotDieData headshotDieData;
    public Transform healthBarPosition;
    public BlinkSetting blinkSetting;
    public MHSprite mhSprite;

    protected Animator mAnimator;
    protected int mHealthNow;
    protected int mHealthStart;
    /// <summary>
    /// Multiplier for bullet damage on the headshot collider. init sets it to the default scale,
    /// and subclasses may replace it afterwards.
    /// </summary>
    protected int mHeadshotDamageScale;
    /// <summary>
    /// Renderers whose material was swapped by the latest blink; the list is reused between hits.
    /// </summary>
    private List<SpriteRenderer> mBlinkRenderers;

    /// <summary>
    /// Also true before init, because mHealthNow keeps its default of 0 until then, so earlier hits
    /// and trigger contacts are ignored.
    /// </summary>
    public bool isDie
    {
        get
        {
            return mHealthNow <= 0;
        }
    }

    public int healthNow
    {
        get
        {
            return mHealthNow;
        }
    }

    public int healthStart
    {
        get
        {
            return mHealthStart;
        }
    }

    public virtual EnemyType enemyType
    {
        get
        {
            return EnemyType.WALK;
        }
    }

    /// <summary>
    /// Registers the stair, attack-position and die states that movement code later looks up by
    /// type or name. It optionally spawns a health bar bound to this enemy, announces the spawn to
    /// EnemyManager and subscribes to player revival.
    /// </summary>
    protected override void start()
    {
        base.start();
        mAnimator = GetComponent<Animator>();

        mStates.Add(new EntityStateGotoStairsUp(this));
        mStates.Add(new EntityStateGotoStairsDown(this));
        mStates.Add(new EntityStateGotoPosition(this, STATE_GOTO_ATTACK_POSITION));
        mStates.Add(new EntityStateEmpty(this, STATE_DIE));

        if (MrSTASettingManager.getInstance().graphicSetting.showEnemiesHealthBar)
        {
            GameObject healthBar = Instantiate(MrSTASettingManager.getInstance().enemyPrefabSettings.healthBarPrefabs, healthBarPosition.position, Quaternion.identity);
            healthBar.GetComponent<EnemyHealthBar>().enemyBase = this;
        }

        EnemyManager.getInstance().enemySpawn(this);

        MrPlayerStateManager.getInstance().addMRPlayerRevivedListener(playerRevivedCallback);
    }

    protected override void onDestroy()
    {
        // Unsubscribing here keeps a destroyed enemy from being called on the next revival.
        MrPlayerStateManager.getInstance().removeMRPlayerRevivedListener(playerRevivedCallback);

        base.onDestroy();
    }

    private void Update()
    {

    }

    /// <summary>
    /// A living enemy reports contact to the player, or to a VIP that carries ProtectHero. Any
    /// contact then also reaches the onTriggerEnter2D hook.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D aOther)
    {
        if (isDie) return;

        if (aOther.CompareTag("player"))
        {
            MrPlayer.getInstance().enemyHit(this);
        }
        else if (aOther.CompareTag("vip"))
        {
            ProtectHero heroprotectors = aOther.gameObject.GetComponent<ProtectHero>();
            if (heroprotectors != null)
            {
                heroprotectors.enemyHit(this);
            }
        }

        onTriggerEnter2D(aOther);
    }

    /// <summary>
    /// Empty hook for subclass contact handling, reached after the player and VIP checks.
    /// </summary>
    protected virtual void onTriggerEnter2D(Collider2D aOther)
    {

    }

    /// <summary>
    /// Optionally replaces the character sprite object with a new instance of aMhSpritePrefab,
    /// keeping the old object's parent, name, local position and scale. It then sets the floor,
    /// sets health to 1 and resets the headshot scale; aVelocity is not used at this level.
    /// </summary>
    public virtual void init(Floor aFloor, float aVelocity, GameObject aMhSpritePrefab)
    {
        if (aMhSpritePrefab != null)
        {
            Vector3 posMh = mhSprite.transform.localPosition;
            Vector3 scaleMh = mhSprite.transform.localScale;
            string nameMh = mhSprite.gameObject.name;
            Transform parentMh = mhSprite.transform.parent;
            // Destroy removes the old object only at the end of the frame; mhSprite is repointed
            // below so later code uses the new instance.
            Destroy(mhSprite.gameObject);
            GameObject tMh = Instantiate(aMhSpritePrefab, parentMh);
            tMh.name = nameMh;
            mhSprite = tMh.GetComponent<MHSprite>();
            tMh.transform.localPosition = posMh;
            tMh.transform.localScale = scaleMh;
        }

        mActiveFloor = aFloor;

        // Health 1 makes isDie false; subclasses set their real health after calling this.
        mHealthNow = 1;
        mHeadshotDamageScale = MrSTASettingManager.getInstance().enemyPrefabSettings.headshotDamageScale.defaultScale;
    }

    /// <summary>
    /// Returns false and changes nothing if already dead, otherwise true. Example: a 2-damage
    /// bullet on the headshot collider with scale 3 removes 6; with aKillOneShot on a non-boss,
    /// health drops to 0 regardless.
    /// </summary>
    public virtual bool hit(int aDamage, bool aKillOneShot, Collider2D aCollider2D, HitType aHitType, Vector2 aHitDir)
    {
        if (isDie) return false;

        bool isHeadshot = false;
        // aCollider2D may be null; only bullets that strike the headshot collider count as
        // headshots.
        if (aCollider2D != null && aHitType == HitType.BULLET && aCollider2D.GetInstanceID() == headshotCollider.GetInstanceID())
        {
            isHeadshot = true;
            aDamage *= mHeadshotDamageScale;
        }

        mHealthNow -= aDamage;

        // One-shot kills apply only to bullets and never to bosses.
        if ((aHitType == HitType.BULLET) && aKillOneShot && (enemyType != EnemyType.BOSS)) mHealthNow = 0;

        // Clamped so listeners and the health bar never see negative health.
        if (mHealthNow < 0) mHealthNow = 0;

        // Listeners, then EnemyManager, receive the scaled damage before onDied runs.
        mHitListeners(aDamage, isDie, mHealthNow, mHealthStart);

        EnemyManager.getInstance().hitEnemy(this, aHitType, aDamage, isHeadshot, isDie, mHealthNow, mHealthStart);

        // Only melee hits flash the sprite.
        if (aHitType == HitType.MELEE) createBlinkEffect();

        if (isDie)
        {
            onDied(aHitType, isHeadshot, aHitDir);
        }

        return true;
    }

    /// <summary>
    /// Adds score and reports the death first, then takes one of two endings: the headshot split
    /// effect, if enabled and both dead prefabs exist, or the animated death.
    /// </summary>
    protected virtual void onDied(HitType aHitType, bool aIsHeadshot, Vector2 aHitDir)
    {
        MKScoreManager.getInstance().addScore();

        EnemyManager.getInstance().enemyDie(this, aIsHeadshot);

        if (aIsHeadshot && MrSTASettingManager.getInstance().graphicSetting.showHeadshotEffect && headshotDieData.deadBodyPrefab != null && headshotDieData.deadHeadPrefab != null)
        {
            List<string> headshotSounds = MrSTASettingManager.getInstance().enemyPrefabSettings.headshotSounds;
            if (headshotSounds.Count > 0) MKAudioManager.getInstance().playSound(headshotSounds[Random.Range(0, headshotSounds.Count)]);

            // The sprite is reset to idle before its parts move to the flying pieces.
            mhSprite.idleAnimation();

            if (headshotDieData.headShotGFXPrefab != null && headshotDieData.headShotGFXPosition != null)
            {
                Instantiate(headshotDieData.headShotGFXPrefab, headshotDieData.headShotGFXPosition.position, Quaternion.identity);
            }
            GameObject deadHead = Instantiate(headshotDieData.deadHeadPrefab, mhSprite.character.HeadRenderer.transform.position, mhSprite.character.HeadRenderer.transform.rotation);
            // The head renderer moves under the flying head and the whole sprite under the flying
            // body, so the visuals outlive the Destroy of this enemy below.
            mhSprite.character.HeadRenderer.transform.parent = deadHead.transform;
            mhSprite.character.HeadRenderer.transform.localPosition = Vector3.zero;
            mhSprite.character.HeadRenderer.transform.localRotation = Quaternion.identity;
            deadHead.GetComponent<FlyPart>().init(aHitDir);

            GameObject deadBody = Instantiate(headshotDieData.deadBodyPrefab, mhSprite.transform.position, mhSprite.transform.rotation);
            mhSprite.transform.parent = deadBody.transform;
            mhSprite.transform.localPosition = Vector3.zero;
            mhSprite.transform.localRotation = Quaternion.identity;
            deadBody.GetComponent<FlyPart>().init(aHitDir);

            Destroy(this.gameObject);
        }
        else
        {
            // Headshot statistics are recorded only on this path.
            if (aIsHeadshot)
            {
				StatisticManager.getInstance().headshotData.addHeadshot();
            }

            if (mAnimator != null) {
                // Bullet deaths set the isDie animator flag; melee, barrel and landmine deaths set
                // isDieMelee.
                if (aHitType == HitType.BULLET)
                {
                    mAnimator.SetBool ("isDie", true);
                }
                else
                {
                    mAnimator.SetBool ("isDieMelee", true);
                }
            }

            mhSprite.dieAnimation();

            activateState (getState (STATE_DIE));
        }
    }

    // blink //////////////////////////////////////////////////////////////////

    private void createBlinkEffect()
    {
        // Skipped when there is no blink setting or it is turned off.
        if (blinkSetting == null || !blinkSetting.isWork) return;

        // A restore coroutine still pending from an earlier hit will read whatever this call
        // collects into the same list.
        if (mBlinkRenderers == null) mBlinkRenderers = new List<SpriteRenderer>();
        else mBlinkRenderers.Clear();

        // Every character part that may be visible gets the blink material; single renderers may
        // be null and are filtered in createBlinkEffectSprite.
        Character character = mhSprite.character;
        foreach (SpriteRenderer c in character.EyesRenderers) createBlinkEffectSprite(c);
        foreach (SpriteRenderer c in character.MouthRenderers) createBlinkEffectSprite(c);
        createBlinkEffectSprite(character.BeardRenderer);
        foreach (SpriteRenderer c in character.BodyRenderers) createBlinkEffectSprite(c);
        createBlinkEffectSprite(character.HelmetRenderer);
        createBlinkEffectSprite(character.GlassesRenderer);
        createBlinkEffectSprite(character.MaskRenderer);
        createBlinkEffectSprite(character.EarringsRenderer);
        createBlinkEffectSprite(character.PrimaryMeleeWeaponRenderer);
        createBlinkEffectSprite(character.PrimaryMeleeWeaponTrailRenderer);
        createBlinkEffectSprite(character.SecondaryMeleeWeaponRenderer);
        createBlinkEffectSprite(character.SecondaryMeleeWeaponTrailRenderer);
        foreach (SpriteRenderer c in character.ArmorRenderers) createBlinkEffectSprite(c);
        createBlinkEffectSprite(character.CapeRenderer);
        createBlinkEffectSprite(character.BackRenderer);
        createBlinkEffectSprite(character.ShieldRenderer);
        foreach (SpriteRenderer c in character.BowRenderers) createBlinkEffectSprite(c);
        foreach (SpriteRenderer c in character.FirearmsRenderers) createBlinkEffectSprite(c);
        foreach (SpriteRenderer c in character.EyebrowsRenderers) createBlinkEffectSprite(c);
        createBlinkEffectSprite(character.EarsRenderer);
        createBlinkEffectSprite(character.HairRenderer);
        createBlinkEffectSprite(character.HeadRenderer);

        // Materials switch back after blinkSetting.timeBlink seconds.
        StartCoroutine(setDefaultRendererCoroutine(blinkSetting.timeBlink));

    }

    /// <summary>
    /// Swaps in the blink material only for a renderer that exists, has a sprite and whose own
    /// object is active, and remembers it for restoring.
    /// </summary>
    private void createBlinkEffectSprite(SpriteRenderer aSpriteRenderer)
    {
        if (aSpriteRenderer != null && aSpriteRenderer.sprite != null && aSpriteRenderer.gameObject.activeSelf)
        {
            aSpriteRenderer.material = blinkSetting.blink;
            mBlinkRenderers.Add(aSpriteRenderer);
        }
    }

    /// <summary>
    /// Restores spriteDefault rather than each renderer's earlier material, and skips renderers
    /// destroyed in the meantime.
    /// </summary>
    private System.Collections.IEnumerator setDefaultRendererCoroutine(float aDelay)
    {
        yield return new WaitForSeconds(aDelay);
        foreach (SpriteRenderer c in mBlinkRenderers)
        {
            if (c != null) c.material = blinkSetting.spriteDefault;
        }
    }

    /// <summary>
    /// Every enemy removes itself when the player revives, and EnemySpawner queues a new wave on
    /// the same event.
    /// </summary>
    private void playerRevivedCallback()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Subscribers receive every accepted hit, including the killing one.
    /// </summary>
    public void addHitListener(HitListener aListener)
    {
        mHitListeners += aListener;
    }

    public void removeHitListener(HitListener aListener)
    {
        mHitListeners -= aListener;
    }

}
