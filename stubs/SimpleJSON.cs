// Replacement for the SimpleJSON library: JSON.Parse and JSONNode, read over System.Text.Json.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly JsonNode node;

        internal JSONNode(JsonNode node) { this.node = node; }

        public JSONNode this[string key] { get { return new JSONNode(node is JsonObject o && o.TryGetPropertyValue(key, out JsonNode v) ? v : null); } }

        public JSONNode this[int index] { get { return new JSONNode(node is JsonArray a && index >= 0 && index < a.Count ? a[index] : null); } }

        public int Count { get { return node is JsonArray a ? a.Count : node is JsonObject o ? o.Count : 0; } }

        public string Value
        {
            get
            {
                if (node is JsonValue v)
                {
                    if (v.GetValueKind() == JsonValueKind.String) return v.GetValue<string>();
                    return v.ToJsonString();
                }
                // A JSON null lands here and gives "", whereas SimpleJSON's null node gives
                // "null".
                return "";
            }
        }

        public override string ToString() { return node == null ? "" : node.ToJsonString(); }
    }

    public static class JSON
    {
        public static JSONNode Parse(string text) { return new JSONNode(JsonNode.Parse(text)); }
    }
}
