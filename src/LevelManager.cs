/*
 * Tracks which level is being played, persisting the index in PlayerPrefs, and resolves it to
 * level data from the settings asset. The singleton's constructor subscribes to game-start,
 * game-over and enemy-death events. From these it keeps running attempt and kill counts for the
 * current level. levelCompleted hands those counts to its listeners before declaring the round
 * won.
 */
using UnityEngine;

public class LevelManager
{
    /// <summary>
    /// PlayerPrefs key under which the current level index survives restarts.
    /// </summary>
    private const string PLAYER_PREF_CURRENT_LEVEL_ID = "LevelManager.currentLevelId";

    private static LevelManager sInstance = null;

    private LevelManagerSetting04 mLevelManagerSetting = null;
    private int mLevelId = 0;
    private LevelAttempsData mLevelAttempsData = null;

    protected LevelManager()
    {
        mLevelManagerSetting = MrSTASettingManager.getInstance().levelManagerSetting;
        // Defaults to level 0 when nothing has been saved yet.
        mLevelId = PlayerPrefs.GetInt(PLAYER_PREF_CURRENT_LEVEL_ID, 0);
        mLevelAttempsData = new LevelAttempsData();

        resetLevelAttemps();

        EnemyManager.getInstance().addAllEnemyDieListener(allEnemyDieCallback);
        MKGameDataManager.getInstance().addGameOverListener(gameOverCallback);
        MKGameDataManager.getInstance().addGameStartListener(gameStartCallback);
        EnemyManager.getInstance().addEnemyDieListener(enemyDieCallback);
    }

    public int levelId
    {
        get
        {
            // A test loader can override the level here; nextLevel still advances only the stored
            // id.
            if(TestLevelLoader.getInstance().loadTestLevel == true)
            {
                return TestLevelLoader.getInstance().levelId;
            }

            return mLevelId;
        }
    }

    public LevelData04 currentLevelData
    {
        get
        {
            // Indices past the end clamp to the last level: with 5 levels, an id of 7 returns
            // levels[4].
            if(levelId < mLevelManagerSetting.levels.Count)
            {
                return mLevelManagerSetting.levels[levelId];
            }
            else
            {
                return mLevelManagerSetting.levels[mLevelManagerSetting.levels.Count - 1];
            }
        }
    }

    public static LevelManager getInstance()
    {
        if (sInstance == null)
        {
            sInstance = new LevelManager();
        }

        return sInstance;
    }

    public void reset()
    {
        currentLevelData.floorCount.updateStaticValue();
    }

    public void nextLevel()
    {
        // The new index is saved immediately so a restart resumes on the new level, and the
        // attempt counters start over.
        mLevelId++;
        PlayerPrefs.SetInt(PLAYER_PREF_CURRENT_LEVEL_ID, mLevelId);
        resetLevelAttemps();
    }

    public delegate void LevelCompletedListener(int aLevelId, int aAttempts, int aTotalEnemiesKilledForTheLevel, int aTotalEnemiesKilledForTheLastAttempt);
    private event LevelCompletedListener mLevelCompletedListeners = delegate (int a, int b, int c, int d) { };

    public void levelCompleted()
    {
        // Listeners receive the stats before setGameOver(true) triggers the win handlers.
        mLevelCompletedListeners(mLevelId, mLevelAttempsData.attempts, mLevelAttempsData.totalEnemiesKilledForTheLevel, mLevelAttempsData.totalEnemiesKilledForTheLastAttempt);
        MKGameDataManager.getInstance().setGameOver(true);
    }

    #region [For Logs]

	private class LevelAttempsData
	{
        public int levelId = -1;
        public int attempts = 0;
        public int totalEnemiesKilledForTheLevel = 0;
        public int totalEnemiesKilledForTheLastAttempt = 0;
    }

    private void resetLevelAttemps()
    {
        mLevelAttempsData.attempts = 0;
        mLevelAttempsData.totalEnemiesKilledForTheLastAttempt = 0;
        mLevelAttempsData.totalEnemiesKilledForTheLevel = 0;
        mLevelAttempsData.levelId = mLevelId;
    }

    private void allEnemyDieCallback(int aScreenId)
    {
        
    }

    private void gameStartCallback()
    {
        mLevelAttempsData.totalEnemiesKilledForTheLastAttempt = 0;
    }

    private void gameOverCallback(bool aIsGameWin)
    {
        // Only losses count as attempts; a win leaves the count unchanged.
        if(aIsGameWin == false)
        {
            mLevelAttempsData.attempts++;
        }
    }

    private void enemyDieCallback(EnemyBase aEnemy)
    {
        // Each death counts toward both the current attempt and the whole level. The per-attempt
        // count is zeroed at each game start.
        mLevelAttempsData.totalEnemiesKilledForTheLastAttempt++;
        mLevelAttempsData.totalEnemiesKilledForTheLevel++;
    }

    public void addLevelCompletedListener(LevelCompletedListener aListener)
    {
        mLevelCompletedListeners += aListener;
    }

    public void removeLevelCompletedListener(LevelCompletedListener aListener)
    {
        mLevelCompletedListeners -= aListener;
    }

    #endregion
}
