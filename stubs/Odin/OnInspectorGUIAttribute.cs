// Stand-in for Odin Inspector's Sirenix.OdinInspector.OnInspectorGUIAttribute, plain: calls a method while the inspector is drawn; only records the method name (no inspector here, so it never runs).
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class OnInspectorGUIAttribute : Attribute {
        public string Action { get; private set; }
        public bool Append { get; private set; }

        public OnInspectorGUIAttribute(string action, bool append = true) {
            Action = action;
            Append = append;
        }
    }
}
