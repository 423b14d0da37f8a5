/*
 * Asset mapping enemy types to prefabs and skins, and holding headshot sounds, a health bar prefab
 * and headshot damage multipliers.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName="EnemyPrefabSettings", menuName="data/EnemyPrefabSettings", order = 1)]
public class EnemyPrefabSettings : ScriptableObject
{
    [System.Serializable]
    public class EnemyPrefabData
    {
        public EnemyBase.EnemyType type;
        public GameObject prefab;
        public List<GameObject> skins;

        /// <summary>
        /// Uniform pick: the int form of Random.Range excludes its upper bound, giving an index
        /// from 0 to Count-1; an empty list has no valid index.
        /// </summary>
        public GameObject getRandomSkin()
        {
            return skins[Random.Range(0, skins.Count)];
        }
    }

    [System.Serializable]
    public class HeadshotDamageScaleData
    {
        public int defaultScale;
        public int bossScale;
    }

    public List<EnemyPrefabData> enemyPrefabs;

    public List<string> headshotSounds;

    public GameObject healthBarPrefabs;

    public HeadshotDamageScaleData headshotDamageScale;

    /// <summary>
    /// The first entry with the type wins; an unlisted type falls back to the first entry, and only
    /// an empty list gives null.
    /// </summary>
    public EnemyPrefabData getEnemyPrefabData(EnemyBase.EnemyType aType)
    {
        foreach (EnemyPrefabData lData in enemyPrefabs)
        {
            if (lData.type == aType)
            {
                return lData;
            }
        }

        if (enemyPrefabs.Count > 0)
        {
            return enemyPrefabs[0];
        }
        else
        {
            return null;
        }
    }
}
