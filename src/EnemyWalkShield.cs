/*
 * An enemy variant of enemyWalkHealth with an optional Shield that it hands itself to on init. A
 * single headshot cannot kill it while it is still at full health.
 */
using UnityEngine;

public class EnemyWalkShield : enemyWalkHealth
{
    public Shield shield;

    public override EnemyType enemyType { get {return EnemyType.WALK_SHIELD; } }
    
    public override void init(Floor aFloor, float aVelocity, GameObject aMhSpritePrefab)
    {
        base.init(aFloor, aVelocity, aMhSpritePrefab);
        if (shield != null) {
            shield.init(this);
        }
    }

    public override bool hit(int aDamage, bool aKillOneShot, Collider2D aCollider2D, HitType aHitType, Vector2 aHitDir)
    {
        if (isDie) {
            return false;
        }
        // When a first bullet headshot at full health would reach zero, health is raised to one
        // above the scaled damage, so that subtraction leaves 1; e.g. damage 5 with scale 2 sets
        // health to 11.
        if (aCollider2D != null && aHitType == HitType.BULLET && aCollider2D.GetInstanceID() == headshotCollider.GetInstanceID() && mHealthNow == mHealthStart && mHealthNow - aDamage * mHeadshotDamageScale <= 0) {
            mHealthNow = aDamage * mHeadshotDamageScale + 1;
        }
        return base.hit(aDamage, aKillOneShot, aCollider2D, aHitType, aHitDir);
    }
}
