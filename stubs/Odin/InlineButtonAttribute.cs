// Stand-in for Odin Inspector's Sirenix.OdinInspector.InlineButtonAttribute, plain: adds a button after a member in the inspector; only records the method name and label.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class InlineButtonAttribute : Attribute {
        public string MemberMethod { get; private set; }
        public string Label { get; private set; }

        public InlineButtonAttribute(string action, string label = null) {
            MemberMethod = action;
            Label = label;
        }
    }
}
