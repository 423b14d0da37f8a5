// Stand-in for Unity's UnityEngine.TooltipAttribute, plain: an inspector tooltip for a field.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class TooltipAttribute : Attribute {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip) {
            this.tooltip = tooltip;
        }
    }
}
