/*
 * The framework's service locator: one reference per manager in Global, wired by the boot scene.
 * It wakes right after LifeCycleManager and before the managers, whose Awake may already reach
 * the others through it (StorageManagerBase loads its data there).
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace LorvaTor
{
    [ExecutionOrder(-7900)]
    public class Managers : Singleton<Managers>
    {
        [Title("Managers")]
        [HideLabel]
        public ManagersGlobal Global = new ManagersGlobal();
    }
}
