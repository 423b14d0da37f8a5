// Stand-in for Odin's Sirenix.Utilities.GlobalConfig<T>, plain: a ScriptableObject singleton. The stand-in stands
// for the config asset itself: the instance is created with ScriptableObject.CreateInstance<T>() on first access
// and kept (the start program sets its field values in code); an engine reset drops it.
using UnityEngine;

namespace Sirenix.Utilities {
    public abstract class GlobalConfig<T> : ScriptableObject where T : GlobalConfig<T>, new() {
        private static T instance;

        static GlobalConfig() {
            GlobalConfigResets.Register(() => instance = null);
        }

        public static T Instance {
            get {
                if (instance == null) {
                    instance = ScriptableObject.CreateInstance<T>();
                }
                return instance;
            }
        }

        public static bool HasInstanceLoaded {
            get { return instance != null; }
        }

        // The asset always "exists" here (the stand-in is the asset), so this loads the instance.
        public static void LoadInstanceIfAssetExists() {
            if (instance == null) {
                instance = ScriptableObject.CreateInstance<T>();
            }
        }
    }
}
