/*
 * Lazily created singleton that turns game events into analytics calls on Mediator.Instance. The
 * private properties read counters from other manager singletons each time they are accessed, so
 * every logged string reflects state at the moment of the event. The constructor logs a launch
 * event once and subscribes callbacks on InterfaceManager, MKGameDataManager and LevelManager, so
 * those managers must be usable when getInstance is first called. Level start, failure and
 * completion each rename the one shared m_LevelData to the current 1-based level before handing it
 * to Mediator.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnalyticsManager
{
    //** Variables
    private static AnalyticsManager sInstance = null;

    /// <summary>
    /// One LevelData object is reused for every level event; only its Name is reassigned before
    /// each OnLevel_ call.
    /// </summary>
    LevelData m_LevelData;

    //** Properties
    int m_GameLaunchCount { get { return MKGameDataManager.getInstance().gameLaunchCount; } }
    int m_TotalGameAttempts { get { return MKGameDataManager.getInstance().totalGameAttempts; } }
    int m_TotalRewardVideoShown { get { return AdsManager.getInstance().totalRewardVideoShown; } }
    int m_TotalInterstitialShown { get { return AdsManager.getInstance().totalInterstitialShown; } }
    int m_TotalEnemyKilled { get { return EnemyManager.getInstance().totalEnemyKilled; } }
    int m_LevelHeadShots { get { return StatisticManager.getInstance().headshotData.headshotCount; } }
    int m_TotalHeadShots { get { return StatisticManager.getInstance().headshotData.headshotTotalCount; } }
    int m_SessionAttempts { get { return MKGameDataManager.getInstance().sessionAttempts; } }
    List<WeaponUpgradeSettings.WeaponData> m_GunsCollectedList { get { return WeaponSettingManager.getInstance().weaponUpgradeSettings.getOpenedWeaponDatas(); } }
    int m_BulletCount { get { return WeaponManager.getInstance().bulletData.bulletCount; } }
    /// <summary>
    /// Each read calls getOpenedWeaponDatas again through m_GunsCollectedList, so the count is
    /// never cached.
    /// </summary>
    int m_TotalGunsCollected { get { return m_GunsCollectedList.Count; } }
    int m_HighScore { get { return MKScoreManager.getInstance().bestScore; } }
    /// <summary>
    /// LevelManager's levelId is zero-based, so the reported level is one higher; for example,
    /// levelId 0 is logged as level 1.
    /// </summary>
    int m_CurrentLevel { get { return LevelManager.getInstance().levelId + 1; } }

    string m_GameLaunchDetails
    {
        get
        {
            return $"GameLaunch: {m_GameLaunchCount} CurrentLevel: {m_CurrentLevel} TotalAttempts: {m_TotalGameAttempts} TotalVideosWatched: {m_TotalRewardVideoShown} BulletsCount: {m_BulletCount} TotalGunsCollected: {m_TotalGunsCollected}";
        }
    }

    string m_ScoreDetails
    {
        get
        {
            // The argument order must match the placeholders: level, total headshots, session
            // attempts, total attempts, videos watched. Both gameStartCallback and
            // levelCompletedCallback fill it.
            return "CurrentLevel: {0} TotalHeadShots: {1} SessionAttempts: {2} TotalAttempts: {3} TotalVideosWatched: {4}";
        }
    }

    string m_ScoreGameOverDetails
    {
        get
        {
            // This template has six placeholders, with the per-level headshot count inserted
            // second, and only gameOverCallback uses it.
            return "CurrentLevel: {0} LevelHeadShots: {1} TotalHeadShots: {2} SessionAttempts: {3} TotalAttempts: {4} TotalVideosWatched: {5}";
        }
    }


    // *** Singleton ***
    public static AnalyticsManager getInstance()
    {
        if (sInstance == null)
        {
            sInstance = new AnalyticsManager();
        }
        return sInstance;
    }

    // *** Constructor ***
    protected AnalyticsManager()
    {
        // Runs once, on the first getInstance call, so LevelManager must already have a valid
        // levelId here.
        m_LevelData = new LevelData(m_CurrentLevel);

        // The launch event is logged from the constructor, so it fires once per process, at the
        // first getInstance call.
        gameLaunched();

        InterfaceManager.getInstance().addRewardAddBulletsListener(rewardAddBulletsCallback);
        InterfaceManager.getInstance().addRewardContinueGameListener(rewardContinueGameCallback);
        InterfaceManager.getInstance().addContinueMenuShownListener(continueMenuShownCallback);
        InterfaceManager.getInstance().addGameOverMenuShownListener(gameOverMenuShownCallback);
        InterfaceManager.getInstance().addWelcomeMenuShownListener(welcomeMenuShownCallback);
        InterfaceManager.getInstance().addDownUpgradeWindowOpenListener(upgradeMenuShownCallback);

        MKGameDataManager.getInstance().addGameStartListener(gameStartCallback);
        MKGameDataManager.getInstance().addGameOverListener(gameOverCallback);

        LevelManager.getInstance().addLevelCompletedListener(levelCompletedCallback);

    }

    /// <summary>
    /// The answer is logged as "Yes" or "No" with the launch details. Only a yes answer then opens
    /// the store page, and it does so after logging.
    /// </summary>
    public void RateUs(bool i_Answer)
    {
        string answer = i_Answer ? "Yes" : "No";

        Mediator.Instance.LogEvent("RateUs", answer, m_GameLaunchDetails, 0);

        if (i_Answer)
        {
            Mediator.Instance.OpenStoreLink();
        }
    }

    public void MagazineUpgradeLevel(bool aIsRewardVideo, string aNameWeapon, FirearmSetting.MagazineData aMagazineData)
    {
        // The cost is looked up for the magazine's current level through getCost(level), and the
        // headshot total is read straight from StatisticManager.
        string method = string.Format("Name: {0} Cost: {1} Level: {2} LevelMax: {3} HeadShotsNow: {4} TotalVideosWatched: {5}",
            aNameWeapon, aMagazineData.getCost(aMagazineData.level), aMagazineData.level, aMagazineData.levelMax, StatisticManager.getInstance().headshotData.headshotTotalCount, m_TotalRewardVideoShown);

        Mediator.Instance.LogEvent("MagazineUpgrade", method, "None", 0);
    }

    public void WeaponUpgradeLevel(bool aIsRewardVideo, string aNameWeapon, FirearmSetting.UpgradeLevelData aUpgradeLevelData)
    {
        // Same layout as the magazine event, but built from the weapon's upgrade-level data.
        string method = string.Format("Name: {0} Cost: {1} Level: {2} LevelMax: {3}, HeadShotsNow: {4} TotalVideosWatched: {5}",
            aNameWeapon, aUpgradeLevelData.getCost(aUpgradeLevelData.level), aUpgradeLevelData.level, aUpgradeLevelData.levelMax, StatisticManager.getInstance().headshotData.headshotTotalCount, m_TotalRewardVideoShown);

        Mediator.Instance.LogEvent("WeaponUpgrade", method, "None", 0);
    }

    void gameLaunched()
    {
        Mediator.Instance.LogEvent("GameLaunch", m_GameLaunchDetails, "None", 0);
    }

    void gameStartCallback()
    {
        m_LevelData.Name = m_CurrentLevel.ToString();

        var method = string.Format(m_ScoreDetails, m_CurrentLevel, m_TotalHeadShots, m_SessionAttempts, m_TotalGameAttempts, m_TotalRewardVideoShown);

        Mediator.Instance.LogEvent("GameStart", method, "None", 0);
        Mediator.Instance.OnLevel_Start(m_LevelData);
    }

    void gameOverCallback(bool aIsGameWin)
    {
        // A win returns early because LevelManager's level-completed event logs it as GameWon, so
        // GameOver records only losses.
        if (aIsGameWin) return;

        m_LevelData.Name = m_CurrentLevel.ToString();

        var method = string.Format(m_ScoreGameOverDetails, m_CurrentLevel, m_LevelHeadShots, m_TotalHeadShots, m_SessionAttempts, m_TotalGameAttempts, m_TotalRewardVideoShown);

        Mediator.Instance.LogEvent("GameOver", method, "None", 0);
        Mediator.Instance.OnLevel_Fail(m_LevelData);
    }

    void levelCompletedCallback(int aLevelId, int aAttempts, int aTotalEnemiesKilledForTheLevel, int aTotalEnemiesKilledForTheLastAttempt)
    {
        m_LevelData.Name = m_CurrentLevel.ToString();

        // Values come from the live properties rather than from the event arguments, using the
        // same template as game start.
        var method = string.Format(m_ScoreDetails, m_CurrentLevel, m_TotalHeadShots, m_SessionAttempts, m_TotalGameAttempts, m_TotalRewardVideoShown);

        Mediator.Instance.LogEvent("GameWon", method, "None", 0);
        Mediator.Instance.OnLevel_Complete(m_LevelData);
    }

    void rewardContinueGameCallback()
    {
        // Logged when the continue reward completes, with bullets and video counts as they stand
        // at that moment.
        var method = string.Format("CurrentLevel: {0} Bullets: {1} SessionAttempts: {2} RewardVideoWatched: {3}", m_CurrentLevel, m_BulletCount, m_SessionAttempts, m_TotalRewardVideoShown);

        Mediator.Instance.LogEvent("ContinueGame-RewardCompleted", method, "None", 0);
    }

    void rewardAddBulletsCallback(bool aVideoIsReady)
    {
        // Records the bullet count read when the callback runs.
        var method = $"BulletsCount: {m_BulletCount} RewardVideoWatched: {m_TotalRewardVideoShown}";

        Mediator.Instance.LogEvent("AddBullets-RewardCompleted", method, "None", 0);
    }

    void continueMenuShownCallback()
    {
    }

    void gameOverMenuShownCallback()
    {
    }

    void welcomeMenuShownCallback()
    {
    }

    void upgradeMenuShownCallback()
    {
        // The upgrade window logs a fixed Impression event with no counters.
        Mediator.Instance.LogEvent("Impression", "UpgradeMenuShown", "None", 0);
    }
}
