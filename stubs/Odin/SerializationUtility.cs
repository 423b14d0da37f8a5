// Stand-in for Odin Serializer's Sirenix.Serialization.SerializationUtility, plain: a value to bytes and back, through
// System.Text.Json. It writes JSON, the format that src asks for. As Odin does for the properties of a plain class,
// it writes and reads the properties marked [OdinSerialize]; reading builds a new value and sets each one.
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace Sirenix.Serialization {
    public static class SerializationUtility {
        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions {
            WriteIndented = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { OdinSerializedOnly } }
        };

        public static byte[] SerializeValue<T>(T value, DataFormat format) {
            return JsonSerializer.SerializeToUtf8Bytes(value, s_Options);
        }

        public static T DeserializeValue<T>(byte[] bytes, DataFormat format) {
            return JsonSerializer.Deserialize<T>(bytes, s_Options);
        }

        static void OdinSerializedOnly(JsonTypeInfo info) {
            if (info.Kind != JsonTypeInfoKind.Object) {
                return;
            }
            for (int i = info.Properties.Count - 1; i >= 0; i--) {
                System.Reflection.ICustomAttributeProvider member = info.Properties[i].AttributeProvider;
                if (member == null || !member.IsDefined(typeof(OdinSerializeAttribute), true)) {
                    info.Properties.RemoveAt(i);
                }
            }
        }
    }
}
