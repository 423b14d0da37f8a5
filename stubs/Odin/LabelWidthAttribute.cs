// Stand-in for Odin Inspector's Sirenix.OdinInspector.LabelWidthAttribute, plain: sets a member's inspector label width.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class LabelWidthAttribute : Attribute {
        public LabelWidthAttribute(float width) {
        }
    }
}
