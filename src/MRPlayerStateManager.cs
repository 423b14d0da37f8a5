/*
 * Holds the player's alive state and the rage mode, and broadcasts changes to both as events. Rage
 * is earned from headshots reported by StatisticManager. Each headshot while not raging raises a
 * counter, and reaching the configured count starts a timed rage. update then counts that time
 * down, reporting the remaining progress and firing the finish event when it runs out. Death
 * notifies once until revived or reset. The walk and ready-to-attack triggers only forward to
 * their subscribers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MrPlayerStateManager
{
    private static MrPlayerStateManager sInstance = null;

    private RageData mRageData = null;
    /// <summary>
    /// The setting object is fetched once, when the singleton is built.
    /// </summary>
    private RageSetting mRageSetting = null;

    /// <summary>
    /// Guards die so that a second call before revived or reset does not notify again.
    /// </summary>
    private bool mIsDie = false;

    public delegate void RageProgressListener(float aProgress, bool aIsRage);
    public delegate void RageStartListener();
    public delegate void RageFinishListener();
    public delegate void MRPlayerRevivedListener();
    public delegate void MRPlayerDieListener();
    public delegate void WalkToNextFloorListener(Floor aFloorNow);
    public delegate void WalkToNextFloorOverListener();
    public delegate void PlayerReadyToAttackListener();

    private event MRPlayerRevivedListener mMRPlayerRevivedListeners = delegate () { };
    private event MRPlayerDieListener mMRPlayerDieListeners = delegate () { };
    private event RageStartListener mRageStartListeners = delegate () { };
    private event RageFinishListener mRageFinishListeners = delegate () { };
    private event RageProgressListener mRageProgressListeners = delegate (float a, bool b) { };
    private event WalkToNextFloorListener mWalkToNextFloorListeners = delegate (Floor a) { };
    private event WalkToNextFloorOverListener mWalkToNextFloorOverListeners = delegate () { };
    private event PlayerReadyToAttackListener mPlayerReadyToAttackListeners = delegate () { };

	protected MrPlayerStateManager()
    {
        mRageData = new RageData();
        mRageSetting = MrSTASettingManager.getInstance().rageSetting;

        mIsDie = false;

        // Subscribed once, when the singleton is first created.
        StatisticManager.getInstance().headshotData.addHeadshotCountUpdatedListener(headshotCountUpdatedCallback);
    }

    public bool isRage
    {
        get
        {
            return mRageData.isRage;
        }
    }

    public static MrPlayerStateManager getInstance()
    {
        if(sInstance == null)
        {
            sInstance = new MrPlayerStateManager();
        }

        return sInstance;
    }

    /// <summary>
    /// Clears rage and the headshot count without firing finish or progress events, so listeners
    /// are not told. timeRageNow is left as is because starting rage zeroes it.
    /// </summary>
    public void reset()
    {
        mRageData.isRage = false;
        mRageData.headshotCount = 0;

        mIsDie = false;
    }

    /// <summary>
    /// Advances rage by Time.deltaTime, so it expects one call per frame; it does nothing while not
    /// raging.
    /// </summary>
    public void update()
    {
        if (mRageData.isRage)
        {
            mRageData.timeRageNow += Time.deltaTime;

            // The comparison is strict: with timeRage 5, rage ends on the first frame where
            // elapsed time exceeds 5 seconds. Progress then reports 0 and the headshot counter
            // restarts from zero.
            if (mRageData.timeRageNow > mRageData.timeRage)
            {
                mRageData.isRage = false;
                mRageData.headshotCount = 0;

                mRageProgressListeners(0, mRageData.isRage);
                mRageFinishListeners();
            }
            else
            {
                // Remaining fraction: with timeRage 5 and 2 seconds elapsed, (5 - 2) / 5 = 0.6.
                mRageProgressListeners((mRageData.timeRage - mRageData.timeRageNow) / mRageData.timeRage, mRageData.isRage);
            }
        }
    }

    /// <summary>
    /// The death guard is cleared before notifying, so a listener that calls die would fire the die
    /// event again.
    /// </summary>
    public void revived()
    {
        mIsDie = false;
        mMRPlayerRevivedListeners();
    }

    public void die()
    {
        if(mIsDie == false)
        {
            mIsDie = true;
            mMRPlayerDieListeners();
        }
    }

    public void walkToNextFloor(Floor aFloorNow)
    {
        mWalkToNextFloorListeners(aFloorNow);
    }

    public void walkToNextFloorOver()
    {
        mWalkToNextFloorOverListeners();
    }

    public void playerReadyToAttack()
    {
        mPlayerReadyToAttackListeners();
    }

	/// <summary>
	/// timeRage is copied from the setting when rage starts, so a rage already in progress keeps
	/// its duration.
	/// </summary>
	private class RageData
    {
        public bool isRage = false;
        public int headshotCount = 0;
        public float timeRage = 0;
        public float timeRageNow = 0.0f;
    }

    #region [Rage logic]

    private void rageValueAdd()
    {
        // Headshots during rage are ignored, so they do not count toward the next rage.
        if (mRageData.isRage == false)
        {
            mRageData.headshotCount++;

            if (mRageData.headshotCount >= mRageSetting.countHeadshots)
            {
                mRageData.isRage = true;
                mRageData.timeRageNow = 0.0f;
                mRageData.timeRage = mRageSetting.timeRage;

                mRageProgressListeners(1.0f, mRageData.isRage);
                mRageStartListeners();
            }
            else
            {
                // The casts avoid integer division. With countHeadshots 4, headshots 1 to 3 report
                // 0.25, 0.5 and 0.75, and the fourth starts rage with progress 1.
                mRageProgressListeners((float)mRageData.headshotCount / (float)mRageSetting.countHeadshots, mRageData.isRage);
            }
        }
    }

    private void headshotCountUpdatedCallback(int aHeadshotCount, int aHeadshotTotalCount, bool aIsHeadshot)
    {
        // Only updates flagged as headshots feed the rage counter; the count arguments are not
        // used here.
        if(aIsHeadshot == true)
        {
            rageValueAdd();
        }
    }

    #endregion

    #region "Listeners"

    /// <summary>
    /// Subscribers here receive the Floor passed to walkToNextFloor.
    /// </summary>
    public void addWalkToNextFloorListener(WalkToNextFloorListener aListener)
    {
        mWalkToNextFloorListeners += aListener;
    }

    public void removeWalkToNextFloorListener(WalkToNextFloorListener aListener)
    {
        mWalkToNextFloorListeners -= aListener;
    }

    public void addWalkToNextFloorOverListener(WalkToNextFloorOverListener aListener)
    {
        mWalkToNextFloorOverListeners += aListener;
    }

    public void removeWalkToNextFloorOverListener(WalkToNextFloorOverListener aListener)
    {
        mWalkToNextFloorOverListeners -= aListener;
    }

    public void addPlayerReadyToAttackListener(PlayerReadyToAttackListener aListener)
    {
        mPlayerReadyToAttackListeners += aListener;
    }

    public void removePlayerReadyToAttackListener(PlayerReadyToAttackListener aListener)
    {
        mPlayerReadyToAttackListeners -= aListener;
    }

    public void addRageProgressListener(RageProgressListener aListener)
    {
        mRageProgressListeners += aListener;
    }

    public void removeRageProgressListener(RageProgressListener aListener)
    {
        mRageProgressListeners -= aListener;
    }

    public void addRageStartListener(RageStartListener aListener)
    {
        mRageStartListeners += aListener;
    }

    public void removeRageStartListener(RageStartListener aListener)
    {
        mRageStartListeners -= aListener;
    }

    public void addRageFinishListener(RageFinishListener aListener)
    {
        mRageFinishListeners += aListener;
    }

    public void removeRageFinishListener(RageFinishListener aListener)
    {
        mRageFinishListeners -= aListener;
    }

    public void addMRPlayerDieListener(MRPlayerDieListener aListener)
    {
        mMRPlayerDieListeners += aListener;
    }

    public void removeMRPlayerDieListener(MRPlayerDieListener aListener)
    {
        mMRPlayerDieListeners -= aListener;
    }

    public void addMRPlayerRevivedListener(MRPlayerRevivedListener aListener)
    {
        mMRPlayerRevivedListeners += aListener;
    }

    public void removeMRPlayerRevivedListener(MRPlayerRevivedListener aListener)
    {
        mMRPlayerRevivedListeners -= aListener;
    }

    #endregion
}
