// Stand-in for Odin Inspector's Sirenix.OdinInspector.BoxGroupAttribute, plain: groups members in a titled box in the inspector.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class BoxGroupAttribute : Attribute {
        public BoxGroupAttribute(string group) {
        }
    }
}
