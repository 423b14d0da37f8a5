/*
 * Shows an enemy's remaining health as a bar that follows the enemy's health bar anchor and
 * animates toward the current health fraction on every hit. After a killing hit it fires the
 * animator's "hide" trigger, but only once the fill has finished draining. When the player
 * revives, the bar destroys itself. If a Gradient exists in the scene, a dark sprite is also
 * created under the bar.
 */
using UnityEngine;

public class EnemyHealthBar : ProgressBarBase
{
    public Animator animator;
 
    private bool mEnemyIsDie;
    public EnemyBase enemyBase;
    public GameObject darkSpritePrefab;

    /// <summary>
    /// The hit listener and fallowTransform are set before base.start, because base.start runs
    /// Update once. That snaps the bar to the anchor on its first frame.
    /// </summary>
    override protected void start()
    {
        mEnemyIsDie = false;

        if (enemyBase != null)
        {
            enemyBase.addHitListener(hitCallback);
            fallowTransform = enemyBase.healthBarPosition;

            if (darkSpritePrefab != null)
            {
                // The dark sprite is created only when both a prefab is assigned and some Gradient
                // component is found in the scene.
                Gradient gradient = FindObjectOfType<Gradient>();
                if (gradient != null)
                {
                    var darkSprite = Instantiate(darkSpritePrefab, transform);
                    darkSprite.transform.position = enemyBase.transform.position;
                    darkSprite.transform.localScale = Vector3.one;
                    darkSprite.GetComponent<DarkSprite>().init(gradient.mainGradient.main, gameObject);
                }
            }
        }

        MrPlayerStateManager.getInstance().addMRPlayerRevivedListener(playerRevivedCallback);
        base.start();
    }

    protected override void updateProgressCoroutineComplete()
    {
        base.updateProgressCoroutineComplete();
        // The hide trigger waits for the fill animation to finish, so the bar is seen reaching its
        // final value first.
        if (mEnemyIsDie && animator != null)
        {
            animator.SetTrigger("hide");
        }
    }

    private void playerRevivedCallback()
    {
        Destroy(gameObject);
    }

    private void hitCallback(int aDamage, bool aIsDie, int aHealthNow, int aHealthStart)
    {
        mEnemyIsDie = aIsDie;
        // Float division turns 30 of 120 health into 0.25 instead of integer 0.
        StartCoroutine(updateProgressCoroutine((float)aHealthNow / aHealthStart));
    }

    private void OnDestroy()
    {
        // Both subscriptions are dropped here, so callbacks never reach a destroyed bar.
        MrPlayerStateManager.getInstance().removeMRPlayerRevivedListener(playerRevivedCallback);
        if (enemyBase != null)
        {
            enemyBase.removeHitListener(hitCallback);
        }
    }
}
