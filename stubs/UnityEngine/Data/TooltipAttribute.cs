// Stand-in for Unity's UnityEngine.TooltipAttribute, plain: an inspector tooltip for a field.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class TooltipAttribute : Attribute {
        public TooltipAttribute(string tooltip) {
        }
    }
}
