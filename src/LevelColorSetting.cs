/*
 * Asset of per-level colour sets for background, ground and floor, chosen by cycling through the
 * list with the current level id.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName="LevelColorSetting", menuName="data/LevelColorSetting", order = 1)]
public class LevelColorSetting : ScriptableObject
{
    [System.Serializable]
    public class LevelColorData
    {
        public Color bacground;
        public Color groundDown;
        public Color groundUp;
        public Color floor;
    }

    public List<LevelColorData> levelColorDatas;

    public LevelColorData getCurrentLevelColorData()
    {
        // The modulo wraps levels past the end of the list, so with 3 entries level 4 uses entry
        // 1; an empty list divides by zero.
        return levelColorDatas[LevelManager.getInstance().levelId % levelColorDatas.Count];
    }
}
