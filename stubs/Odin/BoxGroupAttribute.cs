// Stand-in for Odin Inspector's Sirenix.OdinInspector.BoxGroupAttribute, plain: groups members in a titled box in the inspector; only records the group id.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class BoxGroupAttribute : Attribute {
        public string GroupID { get; private set; }

        public BoxGroupAttribute(string group) {
            GroupID = group;
        }
    }
}
