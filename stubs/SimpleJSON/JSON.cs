// Stand-in for SimpleJSON's SimpleJSON.JSON, plain: Parse hands the text to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON {
    public static class JSON {
        public static JSONNode Parse(string aJSON) {
            var options = new JsonDocumentOptions {
                AllowTrailingCommas = true,
                CommentHandling = JsonCommentHandling.Skip
            };
            using (JsonDocument document = JsonDocument.Parse(aJSON, options)) {
                return new JSONNode(document.RootElement.Clone());
            }
        }
    }
}
