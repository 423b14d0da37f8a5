/*
 * Singleton that tracks the enemies of the current screen and broadcasts hit, death and all-dead
 * events. enemySpawn bumps a counter and appends to mEnemies. enemyDie raises a lifetime kill
 * total stored in PlayerPrefs, decrements the counter and, once it reaches zero, raises the
 * all-dead event with ScreenManager's screen id. mEnemies is not pruned on death, so getNearXEnemy
 * filters dead enemies through isDie, and reset clears both the counter and the list.
 */
using System.Collections.Generic;

public class EnemyManager
{
    /// <summary>
    /// PlayerPrefs key for the lifetime kill count, which therefore persists across sessions.
    /// </summary>
    private const string PLAYER_PREF_TOTAL_ENEMY_DIE = "EnemyManager.totalEnemyDie";

    public delegate void EnemyDieListener(EnemyBase aEnemy);
    public delegate void AllEnemyDieListener(int aScreenId);
    public delegate void HitListener(EnemyBase aEnemy, EnemyBase.HitType aHitType, int aDamage, bool aIsHeadshot, bool aIsDie, int aHealthNow, int aHealthStart);

    private static EnemyManager sInstance = null;

    /// <summary>
    /// Kept separate from mEnemies.Count because dead enemies stay in the list.
    /// </summary>
    private int mEnemyCount;
    private List<EnemyBase> mEnemies;

    private event EnemyDieListener mEnemyDieListeners = (EnemyBase a) => { };
    private event AllEnemyDieListener mAllEnemyDieListeners = (int a) => { };
    private event HitListener mHitListeners = (EnemyBase a, EnemyBase.HitType b, int c, bool d, bool e, int g, int i) => { };

    protected EnemyManager()
    {
        mEnemies = new List<EnemyBase>();

        MrPlayerStateManager.getInstance().addMRPlayerRevivedListener(playerRevivedCallback);
    }

    public static EnemyManager getInstance()
    {
        if (sInstance == null)
        {
            sInstance = new EnemyManager();
        }
        return sInstance;
    }

    /// <summary>
    /// Reads PlayerPrefs on every access and defaults to 0 when the key is absent.
    /// </summary>
    public int totalEnemyKilled { get { return UnityEngine.PlayerPrefs.GetInt(PLAYER_PREF_TOTAL_ENEMY_DIE, 0); } }

    public void reset()
    {
        mEnemyCount = 0;
        mEnemies.Clear();
    }

    public void hitEnemy(EnemyBase aEnemy, EnemyBase.HitType aHitType,  int aDamage, bool aIsHeadshot, bool aIsDie, int aHealthNow, int aHealthStart)
    {
        mHitListeners(aEnemy, aHitType, aDamage, aIsHeadshot, aIsDie, aHealthNow, aHealthStart);
    }

    public void enemySpawn(EnemyBase aEnemy)
    {
        mEnemyCount++;
        mEnemies.Add(aEnemy);
    }

    public void enemyDie(EnemyBase aEnemy, bool aIsHeadshot)
    {
        // Read-modify-write through totalEnemyKilled, so a stored 41 becomes 42.
        UnityEngine.PlayerPrefs.SetInt(PLAYER_PREF_TOTAL_ENEMY_DIE, totalEnemyKilled + 1);

        mEnemyDieListeners(aEnemy);
        mEnemyCount--;

        // The test is <= 0 rather than == 0, so the event still fires when the count drops below
        // zero. That happens, for example, when playerRevivedCallback zeroed it and a remaining
        // enemy then dies, leaving -1.
        if (mEnemyCount <= 0)
        {
            mAllEnemyDieListeners(ScreenManager.getInstance().screenId);
        }
    }

    /// <summary>
    /// Among enemies whose vertical distance is strictly under aMaxDeltaY, returns the one with the
    /// smallest horizontal distance. Because the comparison is strict, the first enemy found wins a
    /// tie, and null comes back when none qualifies.
    /// </summary>
    public EnemyBase getNearXEnemy(UnityEngine.Transform aTransform, float aMaxDeltaY, bool aOnlyLive = true)
    {
        EnemyBase nearEnemy = null;

        float posX = aTransform.position.x;
        float posY = aTransform.position.y;

        // Acts as infinity, so the first enemy in the vertical band is always taken before later
        // ones narrow the bound.
        float maxDeltaX = 9999999f;

        foreach (var enemy in mEnemies)
        {
            if (aOnlyLive && enemy.isDie)
            {
                continue;
            }

            if (UnityEngine.Mathf.Abs(posY - enemy.transform.position.y) < aMaxDeltaY)
            {
                if (UnityEngine.Mathf.Abs(posX - enemy.transform.position.x) < maxDeltaX)
                {
                    maxDeltaX = UnityEngine.Mathf.Abs(posX - enemy.transform.position.x);
                    nearEnemy = enemy;
                }
            }
        }

        return nearEnemy;
    }

    void playerRevivedCallback()
    {
        // Only the counter is cleared on revival; mEnemies keeps its entries.
        mEnemyCount = 0;
    }

    public void addEnemyDieListener(EnemyDieListener aListener)
    {
        mEnemyDieListeners += aListener;
    }

    public void removeEnemyDieListener(EnemyDieListener aListener)
    {
        mEnemyDieListeners -= aListener;
    }

    public void addAllEnemyDieListener(AllEnemyDieListener aListener)
    {
        mAllEnemyDieListeners += aListener;
    }

    public void removeAllEnemyDieListener(AllEnemyDieListener aListener)
    {
        mAllEnemyDieListeners -= aListener;
    }

    public void addHitListener(HitListener aListener)
    {
        mHitListeners += aListener;
    }

    public void removeHitListener(HitListener aListener)
    {
        mHitListeners -= aListener;
    }
}
