// Stand-in for Odin Inspector's Sirenix.OdinInspector.InlinePropertyAttribute, plain: draws a type's members inline in the inspector; a marker.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class InlinePropertyAttribute : Attribute {
    }
}
