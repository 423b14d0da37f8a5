// Stand-in for Odin Inspector's Sirenix.OdinInspector.HideReferenceObjectPickerAttribute, plain: hides the inspector object picker of a reference member; a marker.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class HideReferenceObjectPickerAttribute : Attribute {
    }
}
