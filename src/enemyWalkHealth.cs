/*
 * Walking enemy whose health comes from healthSetting, and init resets both current and starting
 * health. A hit it survives pauses the active state if that state is playing. It then plays a
 * knockback tween sized by the melee or gun settings and resumes the state afterwards.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class enemyWalkHealth : EnemyWalk
{
    public MKRangeIntValue healthSetting;
    [Serializable]
    public class HitAnimationData
    {
        public MKRangeValue time;
        public MKRangeValue distance;
    }
    public HitAnimationData meleeHitAnimationData;
    public HitAnimationData gunHitAnimationData;

    public override EnemyType enemyType { get {return EnemyType.WALK_HEALTH; } }
    public int health { get { return mHealthNow; } }

    public override void init(Floor aFloor, float aVelocity, GameObject aMhSpritePrefab)
    {
        base.init(aFloor, aVelocity, aMhSpritePrefab);

        mHealthNow = healthSetting.value;
        mHealthStart = mHealthNow;
    }

    public override bool hit(int aDamage, bool aKillOneShot, Collider2D aCollider2D, HitType aHitType, Vector2 aHitDir)
    {
        // It reacts only when the base accepted the hit. A paused state, for example during an
        // earlier knockback, gets no second knockback.
        if (base.hit(aDamage, aKillOneShot, aCollider2D, aHitType, aHitDir))
        {
            if (!isDie)
            {
                EntityStateBase i_activeState = getActiveState();

                if (i_activeState.played)
                {
                    i_activeState.stop();
                    if (aHitType == HitType.MELEE) {
                        // The push follows the hit's horizontal sign: positive x pushes right,
                        // zero or negative pushes left.
                        startHitAnimation(meleeHitAnimationData, aHitDir.x > 0 ? 1 : -1);
                    }else{
                        startHitAnimation(gunHitAnimationData, aHitDir.x > 0 ? 1 : -1);
                    }
                }
            }
            
            return true;
        }
        return false;
    }

    private void startHitAnimation(HitAnimationData aHitAnimationData, float aDir) {
        mhSprite.idleAnimation();
        // The new position comes from the current one plus distance times direction. On completion
        // the active state restarts from where the push ended.
        mMoveTweener = transform.DOMove(new Vector3(transform.position.x + aHitAnimationData.distance.value * aDir, transform.position.y, transform.position.z), aHitAnimationData.time.value)
                                .OnComplete(hitAnimationOver);
    }

    private void hitAnimationOver() {
        mhSprite.runAnimation();
        getActiveState().restart();
    }
}
