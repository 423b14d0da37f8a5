// Stand-in for Odin Inspector's Sirenix.OdinInspector.HideLabelAttribute, plain: hides the inspector label of a member; a marker.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class HideLabelAttribute : Attribute {
    }
}
