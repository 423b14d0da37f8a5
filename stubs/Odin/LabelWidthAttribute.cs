// Stand-in for Odin Inspector's Sirenix.OdinInspector.LabelWidthAttribute, plain: sets a member's inspector label width; only records the width.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class LabelWidthAttribute : Attribute {
        public float Width { get; private set; }

        public LabelWidthAttribute(float width) {
            Width = width;
        }
    }
}
