// Stand-in for SimpleJSON's SimpleJSON.JSONNode, plain: a node over a System.Text.Json element. As in SimpleJSON,
// a missing key (or indexing a non-object) yields a node whose Value is "" instead of throwing.
using System.Text.Json;

namespace SimpleJSON {
    public class JSONNode {
        private readonly JsonElement element;
        private readonly bool exists;

        internal JSONNode(JsonElement element) {
            this.element = element;
            exists = true;
        }

        private JSONNode() {
            exists = false;
        }

        public virtual JSONNode this[string aKey] {
            get {
                JsonElement child;
                if (exists && element.ValueKind == JsonValueKind.Object && element.TryGetProperty(aKey, out child)) {
                    return new JSONNode(child);
                }
                return new JSONNode();
            }
        }

        // Strings give their text, numbers and booleans their literal text, null gives "null"; objects, arrays
        // and missing nodes give "".
        public virtual string Value {
            get {
                if (!exists) {
                    return "";
                }
                switch (element.ValueKind) {
                    case JsonValueKind.String:
                        return element.GetString();
                    case JsonValueKind.Number:
                        return element.GetRawText();
                    case JsonValueKind.True:
                        return "true";
                    case JsonValueKind.False:
                        return "false";
                    case JsonValueKind.Null:
                        return "null";
                    default:
                        return "";
                }
            }
        }
    }
}
