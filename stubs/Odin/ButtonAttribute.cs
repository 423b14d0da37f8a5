// Stand-in for Odin Inspector's Sirenix.OdinInspector.ButtonAttribute, plain: shows a method as an inspector button; only records the label.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class ButtonAttribute : Attribute {
        public string Name { get; private set; }

        public ButtonAttribute() {
        }

        public ButtonAttribute(string name) {
            Name = name;
        }
    }
}
