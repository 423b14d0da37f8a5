// Stand-in for Unity's UnityEngine.RangeAttribute, plain: an inspector slider range for a number field.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public sealed class RangeAttribute : Attribute {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max) {
            this.min = min;
            this.max = max;
        }
    }
}
