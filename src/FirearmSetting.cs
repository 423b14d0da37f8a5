/*
 * Asset describing a firearm and its two upgrade tracks, magazine capacity and weapon level, whose
 * current levels persist in PlayerPrefs. init builds each track's key from a fixed prefix plus the
 * weapon name, so it must run before levels are read; Awake calls it. The tracks share a cost
 * formula and an upgrade check through UpgradeBaseData.
 */
using UnityEngine;

[CreateAssetMenu(fileName="FirearmSetting", menuName="data/FirearmSetting", order = 1)]
public class FirearmSetting : ScriptableObject
{
    [System.Serializable]
    public class UpgradeBaseData
    {
        public int costLevel1;
        public int costMultiplier;

        /// <summary>
        /// Set by init; until then, level has no key to use.
        /// </summary>
        protected string mPlayerPrefKey;

        public void init(string aPlayerPrefKey)
        {
            mPlayerPrefKey = aPlayerPrefKey;
        }

        public int getCost(int aLevel)
        {
            // Linear cost: level 1 costs costLevel1, and each further level adds costMultiplier;
            // 100 and 50 give 200 for level 3.
            return (costLevel1 + costMultiplier * (aLevel - 1));
        }

        public int getNextLevelCost()
        {
            // The stored level defaults to 0, so the first upgrade costs the level 1 price.
            return getCost(level + 1);
        }

        public int level
        {
            get
            {
                return PlayerPrefs.GetInt(mPlayerPrefKey, 0);
            } 
            set
            {
                PlayerPrefs.SetInt(mPlayerPrefKey, value);
            }
        }

        public virtual int levelMax
        {
            get
            {
                // In the base class, -1 makes isCanUpgrade false for any level of 0 or more.
                return -1;
            }
        }

        public bool isCanUpgrade()
        {
            return level < levelMax;
        }
    }

    [System.Serializable]
    public class MagazineData : UpgradeBaseData
    {
        public MKRangeIntValue capacity;

        public override int levelMax
        {
            get
            {
                // One level per extra round: capacity 6 to 10 allows 4 upgrades.
                return capacity.max - capacity.min;
            }
        }

        public int getMagazineCapacity()
        {
            return getMagazineCapacity(level);
        }

        public int getMagazineCapacity(int aLevel)
        {
            // With min 6, level 2 gives 8; any level at or past the difference returns max.
            if (aLevel >= (capacity.max - capacity.min))
            {
                return capacity.max;
            }
            else
            {
                return capacity.min + aLevel;
            }
        }
    }

    [System.Serializable]
    public class UpgradeLevelData : UpgradeBaseData
    {
        public int levelToOpen;

        public override int levelMax
        {
            get
            {
                // Upgrading stops once level reaches levelToOpen.
                return levelToOpen;
            }
        }
    }

    private const string PLAYER_PREF_KEY_MAGAZINE_LEVEL = "FirearmSetting.magazineLevel";
    private const string PLAYER_PREF_KEY_UPGRADE_LEVEL = "FirearmSetting.upgradeLevel";

    /// <summary>
    /// Also part of the PlayerPrefs keys, so two weapons with the same name share upgrade levels.
    /// </summary>
    public string name;
    public Sprite icon;
    public int damage;
    public bool killOneShot;

    public MagazineData magazineData;
    public UpgradeLevelData upgradeLevelData;

    private void Awake()
    {
        init();
    }

    public void init()
    {
        // The key is the prefix followed directly by the name, with no separator.
        magazineData.init(PLAYER_PREF_KEY_MAGAZINE_LEVEL + name);
        upgradeLevelData.init(PLAYER_PREF_KEY_UPGRADE_LEVEL + name);
    }
}
