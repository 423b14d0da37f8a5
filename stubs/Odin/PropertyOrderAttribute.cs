// Stand-in for Odin Inspector's Sirenix.OdinInspector.PropertyOrderAttribute, plain: sets a member's position in the inspector.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class PropertyOrderAttribute : Attribute {
        public PropertyOrderAttribute(float order) {
        }
    }
}
