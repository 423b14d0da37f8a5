// Stand-in for Odin Inspector's Sirenix.OdinInspector.LabelTextAttribute, plain: replaces a member's inspector label; only records the text.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class LabelTextAttribute : Attribute {
        public string Text { get; private set; }

        public LabelTextAttribute(string text) {
            Text = text;
        }
    }
}
