/*
 * Singleton whose HeadshotData counts headshots for the current session in memory and keeps a
 * lifetime total in PlayerPrefs. addHeadshot increments both and notifies listeners with the
 * headshot flag set to true. Assigning headshotTotalCount overwrites the stored total and notifies
 * with false. reset clears only the session count.
 */
using UnityEngine;

public class StatisticManager
{
    private static StatisticManager sInstance;
    public HeadshotData headshotData;
    protected StatisticManager()
    {
        headshotData = new HeadshotData();
    }
    public static StatisticManager getInstance()
    {
        if (sInstance == null)
        {
            sInstance = new StatisticManager();
        }
        return sInstance;
    }
    public void reset()
    {
        headshotData.reset();
    }
    public class HeadshotData
    {
        private const string PLAYER_PREF_KEY_HEADSHOT_COUNT = "HeadshotData.headshotCount";
        private int mHeadshotCount;
        public delegate void HeadshotCountUpdatedListener(int aHeadshotCount, int aHeadshotTotalCount, bool aIsHeadshot);
        /// <summary>
        /// Starts with an empty delegate so it can be invoked with no subscribers and without a
        /// null check.
        /// </summary>
        private event HeadshotCountUpdatedListener mHeadshotCountUpdatedListeners = delegate (int a, int b, bool c) { };
        public HeadshotData()
        {
            mHeadshotCount = 0;
        }
        public int headshotTotalCount
        {
            get
            {
                return PlayerPrefs.GetInt(PLAYER_PREF_KEY_HEADSHOT_COUNT, 0);
            }
            set
            {
                PlayerPrefs.SetInt(PLAYER_PREF_KEY_HEADSHOT_COUNT, value);
                // Listeners receive the unchanged session count alongside the new total.
                mHeadshotCountUpdatedListeners(mHeadshotCount, value, false);
            }
        }
        public int headshotCount
        {
            get
            {
                return mHeadshotCount;
            }
        }
        public void addHeadshot()
        {
            mHeadshotCount++;
            // Reads the stored total and writes it back plus one.
            PlayerPrefs.SetInt(PLAYER_PREF_KEY_HEADSHOT_COUNT, headshotTotalCount + 1);
            // The total is read again after the write, so listeners get the incremented value.
            mHeadshotCountUpdatedListeners(mHeadshotCount, headshotTotalCount, true);
        }
        public void reset()
        {
            // The persisted total is left untouched.
            mHeadshotCount = 0;
        }
        public void addHeadshotCountUpdatedListener(HeadshotCountUpdatedListener aListener)
        {
            mHeadshotCountUpdatedListeners += aListener;
        }
        public void removeHeadshotCountUpdatedListener(HeadshotCountUpdatedListener aListener)
        {
            mHeadshotCountUpdatedListeners -= aListener;
        }
    }
}
