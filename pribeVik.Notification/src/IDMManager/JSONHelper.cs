using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using pribeVik.IDMManager.DataContracts;

namespace pribeVik.IDMManager.Helper
{
    /// <summary>
    /// Builds the JSON bodies of the IDM service requests.
    /// </summary>
    public static class JSONHelper
    {
        /// <summary>
        /// Escapes the characters JSON does not allow in a string value (backslash, quote and
        /// control characters), so that a value can go into DictionaryToJson as it is.
        /// </summary>
        public static string EncodeSpecialCharacter(string value)
        {
            StringBuilder encoded = new StringBuilder();
            foreach (char c in value ?? string.Empty)
            {
                switch (c)
                {
                    case '\\': encoded.Append("\\\\"); break;
                    case '"': encoded.Append("\\\""); break;
                    case '\n': encoded.Append("\\n"); break;
                    case '\r': encoded.Append("\\r"); break;
                    case '\t': encoded.Append("\\t"); break;
                    default:
                        if (c < ' ') encoded.Append("\\u").Append(((int)c).ToString("x4"));
                        else encoded.Append(c);
                        break;
                }
            }
            return encoded.ToString();
        }

        /// <summary>
        /// One JSON object with a string member per entry; the values are taken as already encoded.
        /// </summary>
        public static string DictionaryToJson(Dictionary<string, string> data)
        {
            return "{" + string.Join(",", data.Select(entry => "\"" + entry.Key + "\":\"" + entry.Value + "\"")) + "}";
        }

        public static string JsonSerializer<T>(T value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T JsonDeserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// The number of documents of a search result (Items.searchCount); 0 when it has none.
        /// </summary>
        public static int JsonDeserializeCount(string json)
        {
            Items items = string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<Items>(json);
            return items != null && int.TryParse(items.searchCount, out int count) ? count : 0;
        }

        /// <summary>
        /// The pid of the document in an upload response ({"item":{"pid":…}}); empty when it has none.
        /// </summary>
        public static string getPIDFromJsonResponse(string json)
        {
            return (string)JObject.Parse(json).SelectToken("item.pid") ?? string.Empty;
        }
    }
}
