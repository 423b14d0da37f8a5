// Stand-in for Unity's UnityEngine.HeaderAttribute, plain: an inspector header above a field.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
    public class HeaderAttribute : Attribute {
        public HeaderAttribute(string header) {
        }
    }
}
