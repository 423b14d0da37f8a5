/*
 * Asset that lists upgradeable firearms and filters out the ones that are open. A weapon is open
 * when its levelToOpen is zero or less, or when setOpen has stored 1 in PlayerPrefs under a prefix
 * plus the firearm setting's name.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "WeaponUpgradeSettings", menuName = "data/WeaponUpgradeSettings", order = 1)]
public class WeaponUpgradeSettings : ScriptableObject {

    [System.Serializable]
    public class WeaponData {

        const string PLAYER_PREF_IS_OPNEN = "WeaponUpgradeSettings.WeaponData.isOpen";

        public FirearmSetting firearmSetting;

        /// <summary>
        /// A levelToOpen of zero or less means the weapon is open without any stored flag.
        /// </summary>
        public bool isOpen() {
            return firearmSetting.upgradeLevelData.levelToOpen <= 0 || PlayerPrefs.GetInt(PLAYER_PREF_IS_OPNEN+ firearmSetting.name, 0) == 1;
        }

        public void setOpen() {
            PlayerPrefs.SetInt(PLAYER_PREF_IS_OPNEN + firearmSetting.name,1);
        }
    }
    public List<WeaponData> weaponDatas;

    /// <summary>
    /// The result is a new list in the same order as weaponDatas.
    /// </summary>
    public List<WeaponData> getOpenedWeaponDatas() {
        List<WeaponData> datas = new List<WeaponData>();
        foreach (WeaponData data in weaponDatas) {
            if (data.isOpen()) {
                datas.Add(data);
            }
        }
        return datas;
    }
}
