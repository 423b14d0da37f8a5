/*
 * Lazily created singleton that decides when banner, interstitial and rewarded-video ads are
 * shown, and passes the actual display to the LorvaTor ad service and Mediator. Its constructor
 * reads a game-over countdown from the ads settings and subscribes to game-over events. Each game
 * over lowers the countdown, and reaching zero shows an interstitial, which resets the countdown.
 * Banner state is only a local flag plus show and hide events that other components subscribe to.
 * Running totals of rewarded videos and interstitials persist in PlayerPrefs.
 */
using UnityEngine;

public class AdsManager
{
    public delegate void RewardVideoCompleteListener();
    public delegate void RewardVideoDeclineListener();
    public delegate void BannerHideListener();
    public delegate void BannerShowListener();

    /// <summary>
    /// Both events start with an empty delegate, so raising them needs no null check even when
    /// nobody has subscribed.
    /// </summary>
    private event BannerShowListener mBannerShowListeners = delegate() { };
    private event BannerHideListener mBannerHideListeners = delegate() { };

    /// <summary>
    /// PlayerPrefs keys for the persistent show counters; renaming them loses the stored totals.
    /// </summary>
    private const string PLAYER_PREF_REWARD_VIDEO_SHOWN = "AdsManager.rewardVideoShown";
    private const string PLAYER_PREF_REWARD_INTERSTITIAL_SHOWN = "AdsManager.interstitialShown";

    private static AdsManager sInstance;

    private RewardVideoCompleteListener mRewardVideoCompleteListener;
    private RewardVideoDeclineListener mRewardVideoDeclineListener;

    private bool mIsBannerShow;

    /// <summary>
    /// Game overs left before the next interstitial; reloaded from settings each time one is shown.
    /// </summary>
    private int mCountToShowInterstical;

    /// <summary>
    /// Protected, so instances come from getInstance; each instance adds its own game-over
    /// subscription here.
    /// </summary>
    protected AdsManager()
    {
        mRewardVideoCompleteListener = null;
        mRewardVideoCompleteListener = null;

        mIsBannerShow = false;

        mCountToShowInterstical = MrSTASettingManager.getInstance().adsManagerSetting.countGameOverToShowInterstical;

        MKGameDataManager.getInstance().addGameOverListener(gameOverCallback);
    }

    /// <summary>
    /// The first call builds the instance, which also hooks the game-over listener; later calls
    /// return that same object.
    /// </summary>
    public static AdsManager getInstance()
    {
        if (sInstance == null)
        {
            sInstance = new AdsManager();
        }

        return sInstance;
    }

    public bool isBannerShow
    {
        get
        {
            return mIsBannerShow;
        }
    }

    public int totalRewardVideoShown
    {
        get
        {
            return PlayerPrefs.GetInt(PLAYER_PREF_REWARD_VIDEO_SHOWN, 0);
        }
    }

    public int totalInterstitialShown
    {
        get
        {
            return PlayerPrefs.GetInt(PLAYER_PREF_REWARD_INTERSTITIAL_SHOWN, 0);
        }
    }

    public bool isRewardVideoReady
    {
        get
        {
            // Ready only when remote settings enable videos and the ad service reports a loaded
            // rewarded video.
            return LorvaTor.Managers.Instance.Global.RemoteSettings.GameRemoteSettings.IsVideosEnabled && LorvaTor.Managers.Instance.Global.Ads.IsRewardVideoLoaded();
        }
    }

    public bool isIntersticalReady
    {
        get
        {
            return true;
        }
    }

    public bool isBannerReady
    {
        get
        {
            return true;
        }
    }

    public void bannerShow()
    {
        // A show while already shown is ignored, so listeners fire once per change from hidden to
        // shown.
        if (isBannerReady && mIsBannerShow == false)
        {
            mIsBannerShow = true;
            mBannerShowListeners();
        }
    }

    public void bannerHide()
    {
        if (mIsBannerShow == true)
        {
            mIsBannerShow = false;
            mBannerHideListeners();
        }
    }

    public void intersticalShow()
    {
        if (isIntersticalReady)
        {
            // Resets the countdown before showing: with a setting of 3, the next interstitial
            // comes three game overs later.
            mCountToShowInterstical = MrSTASettingManager.getInstance().adsManagerSetting.countGameOverToShowInterstical;
            // The counter is raised before the service call, whether or not an ad actually
            // appears.
            PlayerPrefs.SetInt(PLAYER_PREF_REWARD_INTERSTITIAL_SHOWN, totalInterstitialShown + 1);
            LorvaTor.Managers.Instance.Global.Ads.ShowInterstitial();
        }
    }

    public void rewardVideoShow(RewardVideoCompleteListener aRewardVideoCompleteListener, RewardVideoDeclineListener aRewardVideoDeclineListener)
    {
        // Listeners are stored before the readiness check, so a later call replaces those of an
        // earlier pending video.
        mRewardVideoCompleteListener = aRewardVideoCompleteListener;
        mRewardVideoDeclineListener = aRewardVideoDeclineListener;
        // When not ready, the decline listener runs at once and nothing is counted.
        if (isRewardVideoReady == false)
        {
            if (mRewardVideoDeclineListener != null)
            {
                mRewardVideoDeclineListener();
            }
            return;
        }
        PlayerPrefs.SetInt(PLAYER_PREF_REWARD_VIDEO_SHOWN, totalRewardVideoShown + 1);
        // The complete listener runs from the Mediator callback, whose network argument is
        // ignored; this path never calls the decline listener.
        Mediator.Instance.ShowReward((i_Network) =>
        {
            if (mRewardVideoCompleteListener != null)
            {
                mRewardVideoCompleteListener();
            }
        });
    }

    private void gameOverCallback(bool aIsGameWin)
    {
        // Wins and losses both count. With a setting of 0 the reset value is 0, so every game over
        // drops it to -1 and shows an interstitial.
        mCountToShowInterstical--;

        if (mCountToShowInterstical <= 0)
        {
            intersticalShow();
        }
    }

    public void addBannerHideListener(BannerHideListener aListener)
    {
        mBannerHideListeners += aListener;
    }

    public void removeBannerHideListener(BannerHideListener aListener)
    {
        mBannerHideListeners -= aListener;
    }

    public void addBannerShowListener(BannerShowListener aListener)
    {
        mBannerShowListeners += aListener;
    }

    public void removeBannerShowListener(BannerShowListener aListener)
    {
        mBannerShowListeners -= aListener;
    }
}
