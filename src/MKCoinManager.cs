/*
 * Keeps a lifetime coin total and a per-round total in PlayerPrefs, in a single instance created
 * on the first getInstance call. addCoin updates both totals, writes them out and passes listeners
 * the new total and the amount added. resetCoinCountRound zeroes only the round count.
 */
using UnityEngine;

public class MKCoinManager {
    /// <summary>
    /// Starts with an empty handler, so it can be invoked without a null check when nobody has
    /// subscribed.
    /// </summary>
    private event CoinPickUpListener mCoinPickUpListeners = delegate {};
    public delegate void CoinPickUpListener(int coinCount, int coinAdd);

    private const string PLAYER_PREF_KEY_COIN_COUNT = "MKCoinManager.coinCount";
    private const string PLAYER_PREF_KEY_COIN_COUNT_ROUND = "MKCoinManager.coinCountRound";

    private static MKCoinManager sInstance;

    private int mCoinCount;
    private int mCoinCountRound;

    protected MKCoinManager() {
        mCoinCount = PlayerPrefs.GetInt(PLAYER_PREF_KEY_COIN_COUNT, 0);
        mCoinCountRound = PlayerPrefs.GetInt(PLAYER_PREF_KEY_COIN_COUNT_ROUND, 0);
    }

    public int coinCount {
        get {
            return mCoinCount;
        }
    }

    public int coinCountRound {
        get {
            return mCoinCountRound;
        }
    }

    public static MKCoinManager getInstance() {
        if (sInstance == null) {
            sInstance = new MKCoinManager();
        }

        return sInstance;
    }

    public void resetCoinCountRound() {
        mCoinCountRound = 0;
        PlayerPrefs.SetInt(PLAYER_PREF_KEY_COIN_COUNT_ROUND, mCoinCountRound);
    }

    public void addCoin(int value) {
        mCoinCount += value;
        PlayerPrefs.SetInt(PLAYER_PREF_KEY_COIN_COUNT, mCoinCount);
        // Listeners run before the round total changes, so a handler that reads coinCountRound
        // still sees the old value.
        mCoinPickUpListeners(mCoinCount, value);

        // Negative amounts lower the lifetime total but never the round total, so adding -3 to a
        // round count of 10 leaves it at 10.
        if (value > 0) {
            mCoinCountRound += value;
            PlayerPrefs.SetInt(PLAYER_PREF_KEY_COIN_COUNT_ROUND, mCoinCountRound);
        }
    }

    public void coinPickUp() {
        addCoin(1);
    }

    public void addCoinPickUpListener(CoinPickUpListener lstener) {
        mCoinPickUpListeners += lstener;
    }

    public void removeCoinPickUpListener(CoinPickUpListener lstener) {
        mCoinPickUpListeners -= lstener;
    }
}
