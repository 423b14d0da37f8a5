/*
 * Shows how much of the current magazine is left as a progress bar. Each bullet-count change
 * recomputes the fraction and restarts the base class animation toward it. Rage start and finish
 * toggle the animator bool "unlimited". All listeners are added in start and removed in OnDestroy.
 */
using HeroEditor.Common.Enums;
using UnityEngine;

public class PlayerMagazineBar : ProgressBarBase
{
    private MrPlayer mMrPlayer;
    private Coroutine mProgressCoroutine;

    protected override void start()
    {
        // base.start resets the fill to full before any bullet-count update can arrive.
        base.start();
        mMrPlayer = MrPlayer.getInstance();

        WeaponManager.getInstance().bulletData.addSetBulletCountListener(setBulletCountCallback);
        MrPlayerStateManager.getInstance().addRageStartListener(rageStartCallback);
        MrPlayerStateManager.getInstance().addRageFinishListener(rageFinishCallback);    
    }

    private void OnDestroy()
    {
        WeaponManager.getInstance().bulletData.removeSetBulletCountListener(setBulletCountCallback);
        MrPlayerStateManager.getInstance().removeRageStartListener(rageStartCallback);
        MrPlayerStateManager.getInstance().removeRageFinishListener(rageFinishCallback);
    }

    private void setBulletCountCallback(int aBulletCount, bool aWasEmpty)
    {
        float capacity = mMrPlayer.mhSprite.character.Firearm.Params.MagazineCapacity;
        float ammoShooted = mMrPlayer.mhSprite.character.Firearm.AmmoShooted;

        // When fewer bullets remain than the magazine holds, the bar is scaled to the bullets
        // left.
        if (capacity > aBulletCount)
        {
            capacity = aBulletCount;
        }

        // Skips the update when capacity is about zero, which avoids dividing by zero when no
        // bullets remain.
        if (capacity > 0.001f)
        {
            // Stopping the previous animation keeps one coroutine driving the fill. The new one
            // starts from the current mProcentNow.
            if (mProgressCoroutine != null)
            {
                StopCoroutine(mProgressCoroutine);
            }
            // With magazine 30, 100 bullets and 12 shot, the target is 18/30 = 0.6. With only 10
            // bullets and 4 shot, capacity becomes 10, giving 6/10 = 0.6.
            mProgressCoroutine = StartCoroutine(updateProgressCoroutine((capacity - ammoShooted) / capacity));
        }
    }

    private void rageStartCallback()
    {
        // The Animator is optional; without one, rage leaves the bar unchanged.
        Animator animator = GetComponent<Animator>();
        if (animator != null)
        {
            animator.SetBool("unlimited", true);
        }
    }

    private void rageFinishCallback()
    {
        Animator animator = GetComponent<Animator>();
        if (animator != null)
        {
            animator.SetBool("unlimited", false);
        }
    }
}
