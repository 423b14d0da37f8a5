// Stand-in for Odin Inspector's Sirenix.OdinInspector.OnInspectorGUIAttribute, plain: calls a method while the inspector is drawn.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class OnInspectorGUIAttribute : Attribute {
        public OnInspectorGUIAttribute(string action, bool append = true) {
        }
    }
}
