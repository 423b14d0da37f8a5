// Stand-in for Odin Inspector's Sirenix.OdinInspector.InfoBoxAttribute, plain: shows a message box above a member in the inspector.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class InfoBoxAttribute : Attribute {
        public InfoBoxAttribute(string message, string visibleIfMemberName = null) {
        }
    }
}
