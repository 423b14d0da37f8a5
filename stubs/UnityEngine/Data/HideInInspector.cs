// Stand-in for Unity's UnityEngine.HideInInspector, plain: hides a field in the inspector.
using System;

namespace UnityEngine {
    public class HideInInspector : Attribute {
    }
}
