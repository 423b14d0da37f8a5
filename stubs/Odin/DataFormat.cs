// Stand-in for Odin Serializer's Sirenix.Serialization.DataFormat, plain: the format that SerializationUtility reads
// and writes.
namespace Sirenix.Serialization {
    public enum DataFormat {
        Binary,
        JSON,
        Nodes
    }
}
