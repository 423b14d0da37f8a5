/*
 * A timed damage area that hits enemies entering its collider with the damage and hit type given
 * to init. Both timers run from Start: the collider turns on after timeStart and off after
 * timeFinish. The object is destroyed after timeToDestroy, and a sound plays on Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Explosion02 : MonoBehaviour
{
    public float timeStart;
    public float timeFinish;
    public float timeToDestroy;
    public Collider2D colliderExplosion;
    private int mDamage;
    private EnemyBase.HitType mHitType;
    private bool mIsWork;

    // Start is called before the first frame update
    void Start()
    {
        mIsWork = false;
        StartCoroutine(setStartCoroutine());

        StartCoroutine(setFinishCoroutine());

        MKAudioManager.getInstance().playSound("explosion01");
        Destroy(gameObject, timeToDestroy);
    } 

    public void init(int aDamage, EnemyBase.HitType aHitType) {
        mDamage = aDamage;
        mHitType = aHitType;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("enemy") && mIsWork)
        {
            // Negative damage becomes 1, while zero damage stays zero.
            if (mDamage < 0) {
                mDamage = 1;
            }
            EnemyBase i_enemyBase = collision.gameObject.GetComponent<EnemyBase>();
            // The hit direction is only horizontal: +1 if the enemy is right of the explosion,
            // otherwise -1.
            i_enemyBase.hit(mDamage, false, collision, mHitType, new Vector3(i_enemyBase.gameObject.transform.position.x > transform.position.x ? 1 : -1, 0, 0));
        }

    }

    private IEnumerator setStartCoroutine() {
        // A timeStart of zero or less turns the damage on at once.
        if (timeStart > 0) {
            yield return new WaitForSeconds(timeStart);
            mIsWork = true;
            colliderExplosion.enabled = true;
        }else{
            colliderExplosion.enabled = true;
            mIsWork = true;
        }
    }

    private IEnumerator setFinishCoroutine() {
        yield return new WaitForSeconds(timeFinish);
        mIsWork = false;
        colliderExplosion.enabled = false;
    }
}
