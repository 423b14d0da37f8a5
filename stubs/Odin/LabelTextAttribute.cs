// Stand-in for Odin Inspector's Sirenix.OdinInspector.LabelTextAttribute, plain: replaces a member's inspector label.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class LabelTextAttribute : Attribute {
        public LabelTextAttribute(string text) {
        }
    }
}
