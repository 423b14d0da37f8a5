/*
 * Tries loading the GlobalConfig asset on each access, returning its instance, or null when none
 * loaded.
 */
using UnityEngine;
using Sirenix.Utilities;

public class ManagerLocal<T> where T : GlobalConfig<T>, new()
{
    public static T Instance
    {
        get
        {
            GlobalConfig<T>.LoadInstanceIfAssetExists();
            return GlobalConfig<T>.HasInstanceLoaded ? GlobalConfig<T>.Instance : null;
        }
    }
}
