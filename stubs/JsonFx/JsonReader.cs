// Stands in for JsonFx.Json's JsonReader (working replacement): hands on to Newtonsoft.Json. Typed reads fill public fields and
// properties by name (nested objects and arrays; a string member takes a number as its text); untyped reads give
// Dictionary<string, object> for objects and object[] for arrays.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JsonFx.Json
{
    public class JsonReader
    {
        private static readonly JsonSerializerSettings _settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        public static T Deserialize<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value, _settings);
        }

        public static object Deserialize(string value)
        {
            return ReadPlain(value, false);
        }

        // Objects as Dictionary<string, object>, arrays as object[] (or List<object>); date-like strings stay text.
        // The Game Data Editor stand-in reads its data file through here too.
        internal static object ReadPlain(string json, bool arraysAsLists)
        {
            using (JsonTextReader reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
            {
                return ToPlain(JToken.ReadFrom(reader), arraysAsLists);
            }
        }

        private static object ToPlain(JToken token, bool arraysAsLists)
        {
            if (token is JObject obj)
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                foreach (JProperty p in obj.Properties())
                {
                    dict[p.Name] = ToPlain(p.Value, arraysAsLists);
                }
                return dict;
            }
            if (token is JArray arr)
            {
                IEnumerable<object> items = arr.Select(t => ToPlain(t, arraysAsLists));
                return arraysAsLists ? (object)items.ToList() : items.ToArray();
            }
            return ((JValue)token).Value;
        }
    }
}
