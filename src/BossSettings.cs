/*
 * Asset that picks the boss data for the current level and maps boss health to a display scale.
 * Boss entries are matched by levelId against LevelManager's current level, with a default entry
 * as fallback.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName="BossSettings", menuName="data/BossSettings", order = 1)]
public class BossSettings : ScriptableObject
{
    [System.Serializable]
    public class BossData
    {
        public GameObject bossPrefab;
        public List<GameObject> bossSkinPrefabs;

        public int levelId;

        public MKRangeIntValue health;

        public MKRangeValue velocity;

        public LevelData04.WaveData enemyWaveData;
    }

    [System.Serializable]
    public class ScaleData
    {
        public float minScale;
        public int minHealth;
        public float maxScale;
        public int maxHealth;

        /// <summary>
        /// Clamped linear map. If minHealth 10 gives scale 1.0 and maxHealth 110 gives 2.0, health
        /// 60 gives 1.5. Equal bounds never reach the division, because one of the first two
        /// branches always catches them.
        /// </summary>
        public float getScale(int aHealth)
        {
            if (aHealth <= minHealth)
            {
                return minScale;
            }
            else if (aHealth >= maxHealth)
            {
                return maxScale;
            }
            else
            {
                return Mathf.Lerp(minScale, maxScale, (float)(aHealth - minHealth) / (maxHealth - minHealth));
            }
        }
    }

    public List<BossData> bossDatas;
    public BossData bossDataDefaults;

    public ScaleData scaleData;

    /// <summary>
    /// The first entry whose levelId equals the current level wins, so later duplicates are
    /// ignored; no match or an empty list returns bossDataDefaults.
    /// </summary>
    public BossData getCurrentBossData()
    {
        foreach (BossData lData in bossDatas)
        {
            if (lData.levelId == LevelManager.getInstance().levelId)
            {
                return lData;
            }
        }

        return bossDataDefaults;
    }
}
