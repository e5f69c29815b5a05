// Stand-in for the SimpleJSON library (not served by NuGet), with only what HTTPControllerScript calls.
// Parsing is handed to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        protected JsonElement element;

        public JSONNode(JsonElement element)
        {
            this.element = element;
        }

        public static JSONNode Parse(string text)
        {
            using (JsonDocument document = JsonDocument.Parse(text))
                return new JSONNode(document.RootElement.Clone());
        }

        public JSONNode this[string key]
        {
            get
            {
                JsonElement value;
                return new JSONNode(element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out value) ? value : default(JsonElement));
            }
        }

        public JSONArray AsArray
        {
            get { return element.ValueKind == JsonValueKind.Array ? new JSONArray(element) : null; }
        }

        public string Value
        {
            get
            {
                switch (element.ValueKind)
                {
                    case JsonValueKind.String:
                        return element.GetString();
                    case JsonValueKind.Number:
                    case JsonValueKind.True:
                    case JsonValueKind.False:
                        return element.GetRawText();
                }
                return string.Empty;
            }
        }

        public int AsInt
        {
            get
            {
                double value;
                return double.TryParse(Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? (int)value : 0;
            }
        }

        public bool AsBool
        {
            // Only the exact texts true and 1 give true here; SimpleJSON takes true or false in
            // any case through bool.TryParse and gives true for any other non-empty value, 0
            // included.
            get { return Value == "true" || Value == "1"; }
        }
    }

    public class JSONArray : JSONNode
    {
        public JSONArray(JsonElement element) : base(element)
        {
        }

        public IEnumerable<JSONNode> Childs
        {
            get { return element.EnumerateArray().Select(e => new JSONNode(e)).ToList(); }
        }
    }
}
