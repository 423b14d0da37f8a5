/*
 * Keeps the current score and a best score, stores both in PlayerPrefs and tells listeners when
 * either one goes up. The score only rises through setScore, and resetScore is the one way back
 * down. Creating the single instance also creates the game data manager and subscribes to its
 * start and game-over events.
 */
using UnityEngine;

public class MKScoreManager {
    public delegate void SetScoreListener(int score);
    public delegate void SetBestScoreListener(int bestScore);

    private const string PLAYER_PREF_KEY_BEST_SCORE = "MKScoreManager.bestScore";
    private const string PLAYER_PREF_KEY_SCORE = "MKScoreManager.score";

    private static MKScoreManager sInstance;

    private int mScore;
    private int mBestScore;

    private event SetScoreListener mSetScoreListeners = delegate { };
    private event SetBestScoreListener mSetBestScoreListeners = delegate { };

    protected MKScoreManager() {
        mScore = PlayerPrefs.GetInt(PLAYER_PREF_KEY_SCORE, 0);
        mScore = 0;
        mBestScore = PlayerPrefs.GetInt(PLAYER_PREF_KEY_BEST_SCORE, 0);

        MKGameDataManager.getInstance().addGameStartListener(new MKGameDataManager.GameStartListener(gameStart));
        MKGameDataManager.getInstance().addGameOverListener(new MKGameDataManager.GameOverListener(gameOver));
    }

    public int score {
        get {
            return mScore;
        }
    }

    public int bestScore {
        get {
            return mBestScore;
        }
    }

    public static MKScoreManager getInstance() {
        if (sInstance == null) {
            sInstance = new MKScoreManager();
        }

        return sInstance;
    }

    /// <summary>
    /// Setting -1 first lets setScore(0) pass the increase-only check, so a score of 5 becomes 0,
    /// is stored and is announced to score listeners.
    /// </summary>
    public void resetScore() {
        mScore = -1;
        setScore(0);
    }

    /// <summary>
    /// A negative aValue gives a lower score, which setScore ignores.
    /// </summary>
    public void addScore(int aValue) {
        setScore(mScore + aValue);
    }

    public void addScore() {
        addScore(1);
    }

    public void setScore(int aScore) {
        // Values that are not above the current score are dropped without any event.
        if (aScore > mScore)
        {
            mScore = aScore;
            // The best score is updated and announced before the score listeners run, so those
            // listeners already see the new best.
            if (mScore > mBestScore)
            {
                mBestScore = mScore;
                PlayerPrefs.SetInt(PLAYER_PREF_KEY_BEST_SCORE, mBestScore);
                mSetBestScoreListeners(mBestScore);
            }

            PlayerPrefs.SetInt(PLAYER_PREF_KEY_SCORE, mScore);
            // Listeners are passed aScore, which equals mScore at this point.
            mSetScoreListeners(aScore);
        }
    }

    private void gameStart() {
    }

    private void gameOver(bool aIsGameWin) {
    }

    public void addSetScoreListener(SetScoreListener aListener)
    {
        mSetScoreListeners += aListener;
    }

    public void removeSetScoreListener(SetScoreListener aListener)
    {
        mSetScoreListeners -= aListener;
    }

    public void addSetBestScoreListener(SetBestScoreListener aListener)
    {
        mSetBestScoreListeners += aListener;
    }

    public void removeSetBestScoreListener(SetBestScoreListener aListener)
    {
        mSetBestScoreListeners -= aListener;
    }
}
