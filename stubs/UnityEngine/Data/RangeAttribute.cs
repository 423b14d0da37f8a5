// Stand-in for Unity's UnityEngine.RangeAttribute, plain: an inspector slider range for a number field.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public sealed class RangeAttribute : Attribute {
        public RangeAttribute(float min, float max) {
        }
    }
}
