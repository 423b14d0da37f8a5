/*
 * Object pool: Queue deactivates an object and keeps it in the queue of its pool type, once.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace LorvaTor
{
    public class PoolManagerBase : LifeCycleAttacher
    {
        [ShowInInspector, ReadOnly]
        private readonly Dictionary<ePoolType, Queue<GameObject>> m_Pools = new Dictionary<ePoolType, Queue<GameObject>>();

        public void Queue(ePoolType i_Type, GameObject i_Object)
        {
            if (i_Object == null)
                return;

            Queue<GameObject> pool;
            if (!m_Pools.TryGetValue(i_Type, out pool))
            {
                pool = new Queue<GameObject>();
                m_Pools.Add(i_Type, pool);
            }

            i_Object.SetActive(false);
            if (!pool.Contains(i_Object))
                pool.Enqueue(i_Object);
        }
    }
}
