// Stand-in for Odin Inspector's Sirenix.OdinInspector.ValueDropdownAttribute, plain: edits a member through a dropdown filled by another member.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class ValueDropdownAttribute : Attribute {
        public ValueDropdownAttribute(string memberName) {
        }
    }
}
