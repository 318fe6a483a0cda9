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
            using (JsonTextReader reader = new JsonTextReader(new StringReader(value)) { DateParseHandling = DateParseHandling.None })
            {
                return ToPlain(JToken.ReadFrom(reader));
            }
        }

        private static object ToPlain(JToken token)
        {
            if (token is JObject obj)
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                foreach (JProperty p in obj.Properties())
                {
                    dict[p.Name] = ToPlain(p.Value);
                }
                return dict;
            }
            if (token is JArray arr)
            {
                return arr.Select(ToPlain).ToArray();
            }
            return ((JValue)token).Value;
        }
    }
}
