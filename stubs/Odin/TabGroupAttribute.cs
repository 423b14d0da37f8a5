// Stand-in for Odin Inspector's Sirenix.OdinInspector.TabGroupAttribute, plain: puts members on an inspector tab; only records the tab name.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class TabGroupAttribute : Attribute {
        public string TabName { get; private set; }

        public TabGroupAttribute(string tab) {
            TabName = tab;
        }
    }
}
