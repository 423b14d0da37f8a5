// Stand-in for Odin Inspector's Sirenix.OdinInspector.ShowInInspectorAttribute, plain: shows a non-serialized member in the inspector; a marker.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class ShowInInspectorAttribute : Attribute {
    }
}
