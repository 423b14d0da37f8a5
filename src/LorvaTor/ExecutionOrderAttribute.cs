/*
 * Sets a script's place in Unity's script execution order: lower runs first (Awake, OnEnable,
 * Start, Update). Subclasses without their own attribute take the nearest base class's order.
 * This is not the key of the LifeCycleManager listener lists, which is GetExecutionOrder().
 */
using System;

namespace LorvaTor
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class ExecutionOrderAttribute : Attribute
    {
        public int Order { get; private set; }

        public ExecutionOrderAttribute(int i_Order)
        {
            Order = i_Order;
        }
    }
}
