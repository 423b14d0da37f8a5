// Stand-in for Unity's UnityEngine.SerializeField, plain: marks a private field as serialized.
using System;

namespace UnityEngine {
    public sealed class SerializeField : Attribute {
    }
}
