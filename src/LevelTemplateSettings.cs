/*
 * Asset that maps level ids to level prefabs. It looks up the template for the level that
 * LevelManager reports as current.
 */
using System.Collections.Generic;
using UnityEngine;
[CreateAssetMenu(fileName = "LevelTemplateSettings", menuName = "data/LevelTemplateSettings", order = 1)]
public class LevelTemplateSettings : ScriptableObject {
    [System.Serializable]
    public class LevelTemplateData {
        public GameObject levelPrefab;
        public int levelId;
    }
    public List<LevelTemplateData> levelTemplateDatas;

    /// <summary>
    /// This is a linear search. The first entry with a matching levelId wins, and the method
    /// returns null when none matches.
    /// </summary>
    public LevelTemplateData getCurrentLevelTemplate() {
        foreach (LevelTemplateData data in levelTemplateDatas) {
            if(data.levelId==LevelManager.getInstance().levelId) {
                return data;
            }
        }
        return null;
    }

}
