/*
 * Asset that lists melee weapon names and firearms, and decides which firearms are open. Each
 * firearm is scheduled to spawn in one level and room. It counts as open once its spawn level is
 * earlier than LevelManager's current level, or once its picked flag has been stored in
 * PlayerPrefs under a prefix plus its name.
 */
using System.Collections.Generic;
using UnityEngine;
[CreateAssetMenu(fileName = "MrPlayerNameWeapons", menuName = "data/MrPlayerNameWeapons", order = 1)]
public class MrPlayerNameWeapons : ScriptableObject {
    const string PLAYER_PREF_KEY_FIREARM_IS_OPEN = "MrPlayerNameWeapons.firearmIsOpen";

    [System.Serializable]
    public class FirearamData
    {
        public string name;
        public GameObject iconPrefab;
        public MKRangeIntValue bulletCount;
        public FirearamSpawnData firearamSpawnData;
    }

    [System.Serializable]
    public class FirearamSpawnData {
        public int levelId;
        public int roomId;
    }

    public List<string> meleeWeapons;
    public List<FirearamData> firearms;

    public bool defaultIsMelee;

    public static void setFirearmOpen(FirearamData aFirearamData) {
        setFirearmOpen(aFirearamData.name);
    }

    public static void setFirearmOpen(string aName) {
        // The key is the prefix plus the firearm name, so every name has its own flag. This setter
        // is static and needs no asset instance.
        PlayerPrefs.SetInt(PLAYER_PREF_KEY_FIREARM_IS_OPEN+ aName, 1);
    }

    /// <summary>
    /// Returns the first firearm scheduled for the current level that has not been picked, with its
    /// roomId as aFloorId. It returns null and -99 when there is none.
    /// </summary>
    public FirearamData getSpawnFirearmData(out int aFloorId) {
        int levelId = LevelManager.getInstance().levelId;
        foreach (FirearamData data in firearms) {
            if(data.firearamSpawnData.levelId==levelId && !firearmIsPicked(data)) {
                aFloorId = data.firearamSpawnData.roomId;
                return data;
            }
        }
        aFloorId = -99;
        return null;
    }

    /// <summary>
    /// An unknown name gives false. A known firearm is open if its level has passed, or if its
    /// picked flag is set.
    /// </summary>
    public bool firearmIsOpen(string aName) {
        FirearamData data=getFirearamData(aName);
        if(data!=null) {
            int levelId = LevelManager.getInstance().levelId;
            if (data.firearamSpawnData.levelId < levelId) {
                return true;
            }
            return firearmIsPicked(data);
        }
        return false;
    }

    public FirearamData getFirearamData(string aName) {
        foreach (FirearamData data in firearms) {
            if (data.name.Equals(aName)) {
                return data;
            }
        }
        return null;
    }

    /// <summary>
    /// This list includes firearms from earlier levels, and current-level firearms that have been
    /// picked. A firearm whose spawn level is after the current one is left out whatever its stored
    /// flag says.
    /// </summary>
    public List<FirearamData> getOpenFirearamDatas() {
        List<FirearamData> outDatas = new List<FirearamData>();
        int levelId = LevelManager.getInstance().levelId;
        foreach (FirearamData data in firearms) {
            if (data.firearamSpawnData.levelId <levelId) {
                outDatas.Add(data);
            } else if(data.firearamSpawnData.levelId == levelId && firearmIsPicked(data)) {
                outDatas.Add( data);
            }
        }
        return outDatas;
    }

    public List<string> getOpenFirearamNames() {
        List<FirearamData> datas =getOpenFirearamDatas();
        List<string> names = new List<string>();
        foreach (FirearamData data in datas) {
            names.Add(data.name);
        }
        return names;
    }

    bool firearmIsPicked(FirearamData aFirearamData) {
        return PlayerPrefs.GetInt(PLAYER_PREF_KEY_FIREARM_IS_OPEN + aFirearamData.name, 0) == 1;
    }


}
