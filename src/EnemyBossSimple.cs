/*
 * Boss enemy whose init takes velocity and health from the current boss data, uses the boss
 * headshot scale, and sizes itself from its starting health. It keeps the killTheEnemy marker
 * unmirrored as the boss turns, and fades the marker out on death.
 */
using UnityEngine;
using DG.Tweening;

public class EnemyBossSimple : enemyWalkHealth
{
    public BossSettings bossSettings;
    public Transform killTheEnemy;

    public override EnemyBase.EnemyType enemyType
    {
        get
        {
            return EnemyType.BOSS;
        }
    }

    public override void init(Floor aFloor, float aVelocity, GameObject aMhSpritePrefab)
    {
        BossSettings.BossData bsd = bossSettings.getCurrentBossData();
        // Velocity is swapped before base.init so the init chain receives the boss value.
        if (bsd != null) aVelocity = bsd.velocity.value;

        base.init(aFloor, aVelocity, aMhSpritePrefab);

        // Set after base.init, which would otherwise leave health at 1; without boss data the
        // inherited values stay.
        if (bsd != null) mHealthNow = mHealthStart = bsd.health.value;
        mHeadshotDamageScale = MrSTASettingManager.getInstance().enemyPrefabSettings.headshotDamageScale.bossScale;

        // Scale depends on health at spawn and is applied equally to x and y.
        float scale = bossSettings.scaleData.getScale(mHealthNow);
        transform.localScale = new Vector3(scale, scale, 1);
    }

    protected override void updateDirMoveState()
    {
        base.updateDirMoveState();

        if (killTheEnemy != null)
        {
            // The child's x scale takes the sign of the boss's x scale, so a flipped boss flips it
            // back: parent -1 times child -1 gives +1 in world space.
            killTheEnemy.transform.localScale = new Vector3(
                Mathf.Abs(killTheEnemy.transform.localScale.x) * (transform.localScale.x > 0 ? 1 : -1), killTheEnemy.transform.localScale.y, killTheEnemy.transform.localScale.z);
        }
    }

    protected override void onDied(HitType aHitType, bool aIsHeadshot, Vector2 aHitDir)
    {
        base.onDied(aHitType, aIsHeadshot, aHitDir);

        if (killTheEnemy != null)
        {
            SpriteRenderer sr = killTheEnemy.gameObject.GetComponent<SpriteRenderer>();
            if (sr != null)
            {
                // DOTween fades the marker to transparent over half a second.
                sr.DOFade(0, 0.5f);
            }
        }
    }
}
