/*
 * Singleton linking weapon upgrade settings to HeroEditor's sprite and firearm collections. It
 * must first be created after MrSTASettingManager exists, because the constructor reads its
 * assets. The active firearm is stored by name in PlayerPrefs and is looked up again on each
 * query. Pickups, active-weapon changes and upgrades are each broadcast through their own event.
 */
using Assets.HeroEditor.Common.Data;
using Assets.HeroEditor.Common.EditorScripts;
using HeroEditor.Common;
using System.Collections.Generic;
using UnityEngine;

public class WeaponSettingManager
{
    /// <summary>
    /// Stores the active firearm's name.
    /// </summary>
    private const string PLAYER_PREF_KEY_ACTIVE_FIREARM = "WeaponSettingManager.activeFirearm";
    private static WeaponSettingManager sInstance;
    private WeaponUpgradeSettings mWeaponUpgradeSettings;
    private SpriteCollection mSpriteCollection;
    private FirearmCollection mFirearmColletion;
    public delegate void FireArmPickupListener(MrPlayerNameWeapons.FirearamData aFirearamData);
    public delegate void NewActiveWeaponListener(WeaponUpgradeSettings.WeaponData aWeaponData);
    public delegate void WeaponUpgradedListener();
    /// <summary>
    /// Each event starts with an empty delegate so it can be invoked without a null check.
    /// </summary>
    private event NewActiveWeaponListener mNewActiveWeaponListeners = delegate (WeaponUpgradeSettings.WeaponData a) { };
    private event FireArmPickupListener mFireArmPickupListeners = delegate (MrPlayerNameWeapons.FirearamData a) { };
    private event WeaponUpgradedListener mWeaponUpgradedListeners = delegate () { };
    protected WeaponSettingManager()
    {
        mSpriteCollection = MKSingletonMB<MrSTASettingManager>.getInstance().spriteCollection;
        mFirearmColletion = MKSingletonMB<MrSTASettingManager>.getInstance().firearmColletion;
        mWeaponUpgradeSettings = MKSingletonMB<MrSTASettingManager>.getInstance().weaponUpgradeSettings;
        foreach (var weaponData in mWeaponUpgradeSettings.weaponDatas)
        {
            // Runs before getMagazineCapacity is read.
            weaponData.firearmSetting.init();
            FirearmParams fire = getGunParams(weaponData.firearmSetting.name);
            // The name check matters because getGunParams returns the first firearm when nothing
            // matches; without it, an unmatched weapon would overwrite that firearm's capacity.
            if (fire != null && fire.Name == weaponData.firearmSetting.name)
            {
                fire.MagazineCapacity = weaponData.firearmSetting.magazineData.getMagazineCapacity();
            }
        }
    }
    public WeaponUpgradeSettings weaponUpgradeSettings
    {
        get
        {
            return mWeaponUpgradeSettings;
        }
    }
    public static WeaponSettingManager getInstance()
    {
        if (sInstance == null)
        {
            sInstance = new WeaponSettingManager();
        }
        return sInstance;
    }
    public void fireArmPickup(MrPlayerNameWeapons.FirearamData aFirearamData)
    {
        // Runs before the listeners are notified, so they observe its effect.
        MrPlayerNameWeapons.setFirearmOpen(aFirearamData);
        mFireArmPickupListeners.Invoke(aFirearamData);
    }
    public SpriteGroupEntry getMeleeActive()
    {
        // Passing null matches only an entry whose Name is null; otherwise the first one-handed
        // melee entry is returned.
        return getMelee(null);
    }
    /// <summary>
    /// Returns null when the active name matches no weapon data, for example the "DesertEagle"
    /// fallback when that name is absent. The active name is read from PlayerPrefs again on every
    /// iteration.
    /// </summary>
    public WeaponUpgradeSettings.WeaponData getWeaponDataActive()
    {
        foreach (var weaponData in mWeaponUpgradeSettings.weaponDatas)
        {
            if (weaponData.firearmSetting.name.Equals(getActiveWeaponName()))
            {
                return weaponData;
            }
        }
        return null;
    }
    public SpriteGroupEntry getGunActive()
    {
        return getGun(getActiveWeaponName());
    }
    public FirearmParams getGunParamsActive()
    {
        return getGunParams(getActiveWeaponName());
    }
    /// <summary>
    /// Steps through the opened weapons by aDir and wraps to the opposite end instead of using
    /// modulo. With 3 weapons, index 2 + 1 goes to 0 and index 0 - 1 goes to 2, but 0 + 5 also goes
    /// to 0. Nothing changes if the current weapon is not among the opened ones.
    /// </summary>
    public void nextAtiveWeapon(int aDir)
    {
        string firearmName = getActiveWeaponName();
        List<WeaponUpgradeSettings.WeaponData> openedFirearms = mWeaponUpgradeSettings.getOpenedWeaponDatas();

        if (openedFirearms.Count > 0)
        {
            int curFireArmId = -1;
            for (int k = 0; k < openedFirearms.Count; k++)
            {
                if (openedFirearms[k].firearmSetting.name.Equals(firearmName))
                {
                    curFireArmId = k;
                    break;
                }
            }
            if (curFireArmId >= 0)
            {
                curFireArmId += aDir;
                if (curFireArmId < 0)
                {
                    curFireArmId = openedFirearms.Count - 1;
                }
                if (curFireArmId >= openedFirearms.Count)
                {
                    curFireArmId = 0;
                }
                setAtiveWeapon(openedFirearms[curFireArmId]);
            }
        }
    }
    public void setAtiveWeapon(WeaponUpgradeSettings.WeaponData aWeaponData)
    {
        // The name is persisted before the listeners run, so they can query the new active weapon.
        PlayerPrefs.SetString(PLAYER_PREF_KEY_ACTIVE_FIREARM, aWeaponData.firearmSetting.name);
        mNewActiveWeaponListeners(aWeaponData);
    }
    public void weaponUpgraded(WeaponUpgradeSettings.WeaponData aWeaponData)
    {
        // Same name check as in the constructor, keeping the first firearm's capacity safe from
        // the fallback.
        FirearmParams fire = getGunParams(aWeaponData.firearmSetting.name);
        if (fire != null && fire.Name == aWeaponData.firearmSetting.name)
        {
            fire.MagazineCapacity = aWeaponData.firearmSetting.magazineData.getMagazineCapacity();
        }
        mWeaponUpgradedListeners();
    }
    public FirearmParams getGunParams(string aName)
    {
        foreach (FirearmParams firearm in mFirearmColletion.Firearms)
        {
            if (firearm.Name == aName)
            {
                return firearm;
            }
        }
        // Falls back to the first firearm when no name matches.
        return mFirearmColletion.Firearms[0];
    }
    private string getActiveWeaponName()
    {
        // The first query with no stored name picks the first opened weapon. If none is opened,
        // nothing is stored and "DesertEagle" is returned.
        if (!PlayerPrefs.HasKey(PLAYER_PREF_KEY_ACTIVE_FIREARM))
        {
            List<WeaponUpgradeSettings.WeaponData> openedFirearms = mWeaponUpgradeSettings.getOpenedWeaponDatas();
            if (openedFirearms.Count > 0)
            {
                PlayerPrefs.SetString(PLAYER_PREF_KEY_ACTIVE_FIREARM, openedFirearms[0].firearmSetting.name);
            }
        }
        return PlayerPrefs.GetString(PLAYER_PREF_KEY_ACTIVE_FIREARM, "DesertEagle");
    }
    /// <summary>
    /// Searches one-handed sprites and then two-handed ones, returns the first name match, and
    /// falls back to the first one-handed entry.
    /// </summary>
    private SpriteGroupEntry getGun(string aName)
    {
        foreach (SpriteGroupEntry spriteGroupEntry in mSpriteCollection.Firearms1H)
        {
            if (spriteGroupEntry.Name == aName)
            {
                return spriteGroupEntry;
            }
        }
        foreach (SpriteGroupEntry spriteGroupEntry in mSpriteCollection.Firearms2H)
        {
            if (spriteGroupEntry.Name == aName)
            {
                return spriteGroupEntry;
            }
        }
        return mSpriteCollection.Firearms1H[0];
    }
    private SpriteGroupEntry getMelee(string aName)
    {
        foreach (var entry in mSpriteCollection.MeleeWeapon1H)
        {
            if (entry.Name == aName)
            {
                return entry;
            }
        }
        return mSpriteCollection.MeleeWeapon1H[0];
    }
    public void addFireArmPickupListener(FireArmPickupListener aListener)
    {
        mFireArmPickupListeners += aListener;
    }
    public void removeFireArmPickupListener(FireArmPickupListener aListener)
    {
        mFireArmPickupListeners -= aListener;
    }
    public void addNewActiveWeaponListener(NewActiveWeaponListener aListener)
    {
        mNewActiveWeaponListeners += aListener;
    }
    public void removeNewActiveWeaponListener(NewActiveWeaponListener aListener)
    {
        mNewActiveWeaponListeners -= aListener;
    }
    public void addWeaponUpgradedListener(WeaponUpgradedListener aListener)
    {
        mWeaponUpgradedListeners += aListener;
    }
    public void removeWeaponUpgradedListener(WeaponUpgradedListener aListener)
    {
        mWeaponUpgradedListeners -= aListener;
    }
}
