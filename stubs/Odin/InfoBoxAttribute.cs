// Stand-in for Odin Inspector's Sirenix.OdinInspector.InfoBoxAttribute, plain: shows a message box above a member in the inspector; only records the text.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class InfoBoxAttribute : Attribute {
        public string Message { get; private set; }
        public string VisibleIf { get; private set; }

        public InfoBoxAttribute(string message, string visibleIfMemberName = null) {
            Message = message;
            VisibleIf = visibleIfMemberName;
        }
    }
}
