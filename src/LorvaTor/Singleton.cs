/*
 * A scene singleton: Awake records the object as the one instance of T. Instance reads null until
 * an instance has woken, and again once that instance is destroyed, so callers can write
 * Instance?.Member and Instance == null.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace LorvaTor
{
    public abstract class Singleton<T> : SerializedMonoBehaviour where T : Singleton<T>
    {
        private static T s_Instance;

        public static T Instance
        {
            get
            {
                // UnityEngine.Object's == reads a destroyed object as null; the explicit null keeps
                // ?. from reaching a destroyed instance.
                if (s_Instance == null)
                    return null;
                return s_Instance;
            }
        }

        public virtual void Awake()
        {
            s_Instance = (T)this;
        }
    }
}
