// Stand-in for Odin Inspector's Sirenix.OdinInspector.TitleAttribute, plain: draws a title above a member in the inspector; only records the settings.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class TitleAttribute : Attribute {
        public string Title { get; private set; }
        public bool HorizontalLine { get; set; }
        public bool Bold { get; set; }

        public TitleAttribute(string title, bool horizontalLine = true, bool bold = true) {
            Title = title;
            HorizontalLine = horizontalLine;
            Bold = bold;
        }
    }
}
