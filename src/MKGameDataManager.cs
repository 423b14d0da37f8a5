/*
 * Tracks the state of a game: whether it has started, whether it has ended, and how it ended. The
 * start and game-over listeners each fire at most once until reset clears both flags. Losses count
 * toward a per-session attempt count and toward a total kept in PlayerPrefs, and creating the
 * single instance increments a stored launch count.
 */
using UnityEngine;

public class MKGameDataManager {
    private const string PLAYER_PREF_GAME_LAUNCH_COUNT = "MKGameDataManager.gameLaunchCount";
    private const string PLAYER_PREF_TOTAL_GAME_ATTEMPTS = "MKGameDataManager.totalGameAttemps";

    private static MKGameDataManager sInstance;

    /// <summary>
    /// One object is reused across games; reset clears it in place, so anyone holding the reference
    /// sees the change.
    /// </summary>
    private GameOverData mGameOverData;
    private bool mGameStart;

    private int mSessionAttempts;

    private event GameOverListener gameOverListeners = delegate { };
    private event GameStartListener gameStartListeners = delegate { };

    public delegate void GameOverListener(bool aIsGameWin);
    public delegate void GameStartListener();

    protected MKGameDataManager() {
        // Runs once per process, because the instance is created only on the first getInstance
        // call.
        PlayerPrefs.SetInt(PLAYER_PREF_GAME_LAUNCH_COUNT, PlayerPrefs.GetInt(PLAYER_PREF_GAME_LAUNCH_COUNT, 0) + 1);
        
        mSessionAttempts = 0;
        mGameOverData = new GameOverData();
        mGameOverData.reset();
    }

    public int gameLaunchCount {
        get {
            return PlayerPrefs.GetInt(PLAYER_PREF_GAME_LAUNCH_COUNT, 0);
        }
    }

    public int totalGameAttempts {
        get {
            return PlayerPrefs.GetInt(PLAYER_PREF_TOTAL_GAME_ATTEMPTS, 0);
        }
    }

    public int sessionAttempts {
        get {
            return mSessionAttempts;
        }
    }

    /// <summary>
    /// Returns the live object, not a copy, so callers can change gameOver directly.
    /// </summary>
    public GameOverData gameOverData {
        get {
            return mGameOverData;
        }
    }

    public static MKGameDataManager getInstance() {
        if (sInstance == null) {
            sInstance = new MKGameDataManager();
        }

        return sInstance;
    }

    /// <summary>
    /// Must run between games, since until then further setGameStart and setGameOver calls do
    /// nothing.
    /// </summary>
    public void reset() {
        mGameOverData.reset();
        mGameStart = false;
    }

    public void setGameStart() {
        if (!mGameStart) {
            mGameStart = true;
            gameStartListeners();
        }
    }

    public void setGameOver(bool aIsGameWin) {
        // Calls after the first are ignored, so a win reported after a loss changes neither the
        // result nor the listeners.
        if (!mGameOverData.gameOver) {
            mGameOverData.gameOver = true;
            mGameOverData.isGameWin = aIsGameWin;

            // Only losses count as attempts, and a win leaves both counters as they were.
            if (!aIsGameWin)
            {
                mSessionAttempts++;
                // Read from PlayerPrefs and written back, so the total carries on across launches
                // while mSessionAttempts starts at 0 each run.
                PlayerPrefs.SetInt(PLAYER_PREF_TOTAL_GAME_ATTEMPTS, totalGameAttempts + 1);
            }

            gameOverListeners(aIsGameWin);
        }
    }

    public bool isGameStart() {
        return mGameStart;
    }
        
    public bool isGameOver() {
        return mGameOverData.gameOver;
    }

    public void addGameOverListener(GameOverListener aListener) {
        gameOverListeners += aListener;
    }

    public void removeGameOverListener(GameOverListener aListener) {
        gameOverListeners -= aListener;
    }

    public void addGameStartListener(GameStartListener aListener) {
        gameStartListeners += aListener;
    }

    public void removeGameStartListener(GameStartListener aListener) {
        gameStartListeners -= aListener;
    }

    public class GameOverData {
        public bool gameOver;
        public bool isGameWin;

        public void reset() {
            gameOver = false;
            isGameWin = false;
        }
    }
}
