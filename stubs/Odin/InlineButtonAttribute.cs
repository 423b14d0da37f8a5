// Stand-in for Odin Inspector's Sirenix.OdinInspector.InlineButtonAttribute, plain: adds a button after a member in the inspector.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class InlineButtonAttribute : Attribute {
        public InlineButtonAttribute(string action, string label = null) {
        }
    }
}
