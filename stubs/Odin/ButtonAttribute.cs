// Stand-in for Odin Inspector's Sirenix.OdinInspector.ButtonAttribute, plain: shows a method as an inspector button.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class ButtonAttribute : Attribute {
        public ButtonAttribute() {
        }

        public ButtonAttribute(string name) {
        }
    }
}
