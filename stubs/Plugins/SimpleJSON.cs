// Stand-in for SimpleJSON (JSON.Parse, JSONNode): a parsed JSON tree read by key.
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            if (string.IsNullOrWhiteSpace(aJSON)) return null;
            using (JsonDocument doc = JsonDocument.Parse(aJSON))
            {
                return JSONNode.From(doc.RootElement);
            }
        }
    }

    public class JSONNode
    {
        readonly Dictionary<string, JSONNode> fields;
        readonly string value;

        JSONNode(Dictionary<string, JSONNode> fields, string value)
        {
            this.fields = fields;
            this.value = value;
        }

        internal static JSONNode From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, JSONNode> fields = new Dictionary<string, JSONNode>();
                    foreach (JsonProperty p in e.EnumerateObject()) fields[p.Name] = From(p.Value);
                    return new JSONNode(fields, string.Empty);
                case JsonValueKind.String:
                    return new JSONNode(null, e.GetString());
                case JsonValueKind.Null:
                // Arrays become empty nodes here; SimpleJSON keeps them as indexable JSONArray
                // nodes.
                case JsonValueKind.Array:
                    return new JSONNode(null, string.Empty);
                default:
                    return new JSONNode(null, e.GetRawText());
            }
        }

        // A missing key gives an empty node (Value "").
        public JSONNode this[string aKey]
        {
            get
            {
                JSONNode node;
                if (fields != null && fields.TryGetValue(aKey, out node)) return node;
                // Missing keys give a non-null node here; SimpleJSON's placeholder node compares
                // equal to null.
                return new JSONNode(null, string.Empty);
            }
        }

        public string Value
        {
            get { return value; }
        }

        public static explicit operator string(JSONNode d)
        {
            return d == null ? null : d.Value;
        }
    }
}
