/*
 * Keeps the player's bullet count, persisted in PlayerPrefs, and notifies subscribers when it
 * changes or when a bullet is created. The constructor loads the saved count, or the configured
 * default on first run. Callers change the count only through addBullet, which clamps, saves and
 * then fires the count listeners.
 */
using UnityEngine;

public class BulletData {
    const string PLAYER_PREF_KEY_BULLET_COUNT = "BulletManager.bulletCount";

    public delegate void BulletCreatedListener();
    public delegate void SetBulletCountListener(int aBulletCount, bool aWasEmpty);

    private int mBulletCount;

    /// <summary>
    /// Both events start with an empty handler, so they can be invoked without a null check even
    /// when nobody has subscribed.
    /// </summary>
    private event SetBulletCountListener mSetBulletCountListeners = (aBulletCount, aWasEmpty) => { };

    private event BulletCreatedListener mBulletCreatedListeners = () => { };

    public BulletData() {
        // MrSTASettingManager must already exist when this object is built, because the default
        // count is read from it here.
        mBulletCount = PlayerPrefs.GetInt(PLAYER_PREF_KEY_BULLET_COUNT, MKSingletonMB<MrSTASettingManager>.getInstance().bulletsSetting.bulletCountDefault);
    }

    public int bulletCount {
        get {
            return mBulletCount;
        }
    }

    /// <summary>
    /// Negative values spend bullets. The total is clamped at zero, saved, and then listeners get
    /// the new count and a flag that is true when the new count is at most aValue. For example, 0 +
    /// 5 gives 5 and the flag is true, while 3 + 5 gives 8 and the flag is false.
    /// </summary>
    public void addBullet(int aValue) {
        mBulletCount = mBulletCount + aValue;
        if(mBulletCount < 0) {
            mBulletCount = 0;
        }
        PlayerPrefs.SetInt(PLAYER_PREF_KEY_BULLET_COUNT, mBulletCount);
        mSetBulletCountListeners(mBulletCount, mBulletCount <= aValue);
    }

    public void bulletCreated() {
        mBulletCreatedListeners();
    }

    public void addSetBulletCountListener(SetBulletCountListener aListener) {
        mSetBulletCountListeners += aListener;
    }

    public void removeSetBulletCountListener(SetBulletCountListener aListener) {
        mSetBulletCountListeners -= aListener;
    }

    public void addBulletCreatedListener(BulletCreatedListener aListener) {
        mBulletCreatedListeners += aListener;
    }

    public void removeBulletCreatedListener(BulletCreatedListener aListener) {
        mBulletCreatedListeners -= aListener;
    }
}
