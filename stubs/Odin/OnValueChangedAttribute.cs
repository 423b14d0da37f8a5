// Stand-in for Odin Inspector's Sirenix.OdinInspector.OnValueChangedAttribute, plain: calls a method when a member is edited in the inspector; only records the method name (no inspector here, so it never fires).
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class OnValueChangedAttribute : Attribute {
        public string MethodName { get; private set; }

        public OnValueChangedAttribute(string methodName) {
            MethodName = methodName;
        }
    }
}
