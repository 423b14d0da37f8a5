/*
 * Singleton that owns the landmine and bullet data objects, forwards update to the landmine data,
 * and broadcasts weapon type switches to listeners.
 */
using HeroEditor.Common.Enums;
using UnityEngine;

public class WeaponManager
{
    private static WeaponManager sInstance;
    public LandmineData landmineData;
    public BulletData bulletData;
    public delegate void WeaponSwitchListener(WeaponType aWeaponType);
    /// <summary>
    /// Begins with an empty delegate so weaponSwitch works with no subscribers and without a null
    /// check.
    /// </summary>
    private event WeaponSwitchListener mWeaponSwitchListeners = delegate(WeaponType a) { };
    protected WeaponManager()
    {
        landmineData = new LandmineData();
        bulletData = new BulletData();
    }
    public static WeaponManager getInstance()
    {
        if (sInstance == null)
        {
            sInstance = new WeaponManager();
        }
        return sInstance;
    }
    public void update()
    {
        // The landmine data only advances when something calls this method.
        landmineData.update();
    }
    public void weaponSwitch(WeaponType aWeaponType)
    {
        mWeaponSwitchListeners(aWeaponType);
    }
    public void addWeaponSwitchListener(WeaponSwitchListener aListener)
    {
        mWeaponSwitchListeners += aListener;
    }
    public void removeWeaponSwitchListener(WeaponSwitchListener aListener)
    {
        mWeaponSwitchListeners -= aListener;
    }
}
