// Stand-in for Odin Inspector's Sirenix.OdinInspector.HorizontalGroupAttribute, plain: lays members out side by side in the inspector; only records the settings.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class HorizontalGroupAttribute : Attribute {
        public string GroupID { get; private set; }
        public float Width { get; private set; }
        public int MarginLeft { get; private set; }
        public int MarginRight { get; private set; }
        public float Order { get; private set; }
        public string Title { get; set; }

        public HorizontalGroupAttribute(string group, float width = 0, int marginLeft = 0, int marginRight = 0, float order = 0) {
            GroupID = group;
            Width = width;
            MarginLeft = marginLeft;
            MarginRight = marginRight;
            Order = order;
        }

        public HorizontalGroupAttribute(float width = 0, int marginLeft = 0, int marginRight = 0, float order = 0)
            : this("_DefaultHorizontalGroup", width, marginLeft, marginRight, order) {
        }
    }
}
