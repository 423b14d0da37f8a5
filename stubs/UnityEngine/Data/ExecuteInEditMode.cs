// Stand-in for Unity's UnityEngine.ExecuteInEditMode, plain: marks a script to run in the editor too.
using System;

namespace UnityEngine {
    public sealed class ExecuteInEditMode : Attribute {
    }
}
