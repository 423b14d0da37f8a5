// Stand-in for Odin Inspector's Sirenix.OdinInspector.TitleAttribute, plain: draws a title above a member in the inspector.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class TitleAttribute : Attribute {
        public bool HorizontalLine { get; set; }
        public bool Bold { get; set; }

        public TitleAttribute(string title, bool horizontalLine = true, bool bold = true) {
        }
    }
}
