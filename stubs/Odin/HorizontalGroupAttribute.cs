// Stand-in for Odin Inspector's Sirenix.OdinInspector.HorizontalGroupAttribute, plain: lays members out side by side in the inspector.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class HorizontalGroupAttribute : Attribute {
        public string Title { get; set; }

        public HorizontalGroupAttribute(string group, float width = 0, int marginLeft = 0, int marginRight = 0, float order = 0) {
        }

        public HorizontalGroupAttribute(float width = 0, int marginLeft = 0, int marginRight = 0, float order = 0)
            : this("_DefaultHorizontalGroup", width, marginLeft, marginRight, order) {
        }
    }
}
