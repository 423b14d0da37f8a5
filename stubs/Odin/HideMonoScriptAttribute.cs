// Stand-in for Odin Inspector's Sirenix.OdinInspector.HideMonoScriptAttribute, plain: hides the script field in the inspector; a marker.
using System;

namespace Sirenix.OdinInspector {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class HideMonoScriptAttribute : Attribute {
    }
}
