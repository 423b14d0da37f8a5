// Stand-in for Odin Inspector's Sirenix.OdinInspector.ReadOnlyAttribute, plain: makes a member read-only in the inspector; a marker.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class ReadOnlyAttribute : Attribute {
    }
}
