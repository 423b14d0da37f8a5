// Stand-in for Odin Serializer's Sirenix.Serialization.OdinSerializeAttribute, plain: marks a member for Odin
// serialization; a marker (field values are plain object state here).
using System;

namespace Sirenix.Serialization {
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class OdinSerializeAttribute : Attribute {
    }
}
