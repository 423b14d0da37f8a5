// Stand-in for Odin Inspector's Sirenix.OdinInspector.TabGroupAttribute, plain: puts members on an inspector tab.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class TabGroupAttribute : Attribute {
        public TabGroupAttribute(string tab) {
        }
    }
}
