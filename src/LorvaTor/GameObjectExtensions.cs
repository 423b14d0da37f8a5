/*
 * Hands a GameObject back to the global pool, keyed by pool type.
 */
using UnityEngine;

namespace LorvaTor
{
    public static class GameObjectExtensions
    {
        public static void Queue(this GameObject i_Object, ePoolType i_Type) => Singleton<Managers>.Instance.Global.Pool.Queue(i_Type, i_Object);
    }
}
