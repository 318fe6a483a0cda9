// Stands in for the JSONObject builder/parser (working replacement): parsing hands on to Newtonsoft.Json; ToString() writes compact JSON.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class JSONObject
{
    public enum Type
    {
        NULL,
        STRING,
        NUMBER,
        OBJECT,
        ARRAY,
        BOOL
    }

    public Type type = Type.NULL;
    public List<JSONObject> list;
    public List<string> keys;
    public string str;
    public double n;
    public long i;
    public bool useInt;
    public bool b;

    public JSONObject()
    {
    }

    // Text that is not JSON gives a NULL object.
    public JSONObject(string str, int maxDepth = -2, bool storeExcessLevels = false, bool strict = false)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        try
        {
            // maxDepth, storeExcessLevels and strict have no effect in this stub, which parses
            // every level with Newtonsoft.Json; the JSONObject library stops parsing below
            // maxDepth.
            using (JsonTextReader reader = new JsonTextReader(new StringReader(str)) { DateParseHandling = DateParseHandling.None })
            {
                Load(JToken.ReadFrom(reader));
            }
        }
        catch (JsonException)
        {
            type = Type.NULL;
        }
    }

    private void Load(JToken token)
    {
        switch (token.Type)
        {
            case JTokenType.Object:
                type = Type.OBJECT;
                list = new List<JSONObject>();
                keys = new List<string>();
                foreach (JProperty p in ((JObject)token).Properties())
                {
                    JSONObject child = new JSONObject();
                    child.Load(p.Value);
                    keys.Add(p.Name);
                    list.Add(child);
                }
                break;
            case JTokenType.Array:
                type = Type.ARRAY;
                list = new List<JSONObject>();
                foreach (JToken item in (JArray)token)
                {
                    JSONObject child = new JSONObject();
                    child.Load(item);
                    list.Add(child);
                }
                break;
            case JTokenType.Integer:
                type = Type.NUMBER;
                useInt = true;
                i = token.Value<long>();
                n = i;
                break;
            case JTokenType.Float:
                type = Type.NUMBER;
                n = token.Value<double>();
                i = (long)n;
                break;
            case JTokenType.Boolean:
                type = Type.BOOL;
                b = token.Value<bool>();
                break;
            case JTokenType.Null:
            case JTokenType.Undefined:
                type = Type.NULL;
                break;
            default:
                type = Type.STRING;
                str = token.Value<string>();
                break;
        }
    }

    public JSONObject this[string index]
    {
        get { return GetField(index); }
        set { SetField(index, value); }
    }

    public JSONObject GetField(string name)
    {
        int at = keys == null ? -1 : keys.IndexOf(name);
        return at < 0 ? null : list[at];
    }

    public void SetField(string name, JSONObject obj)
    {
        int at = keys == null ? -1 : keys.IndexOf(name);
        if (at < 0)
        {
            AddField(name, obj);
        }
        else
        {
            list[at] = obj;
        }
    }

    public void AddField(string name, JSONObject obj)
    {
        if (type != Type.OBJECT)
        {
            type = Type.OBJECT;
            list = new List<JSONObject>();
            keys = new List<string>();
        }
        keys.Add(name);
        list.Add(obj ?? new JSONObject());
    }

    public void AddField(string name, string val)
    {
        AddField(name, val == null ? new JSONObject() : new JSONObject { type = Type.STRING, str = val });
    }

    public void AddField(string name, int val)
    {
        AddField(name, new JSONObject { type = Type.NUMBER, useInt = true, i = val, n = val });
    }

    public void AddField(string name, float val)
    {
        AddField(name, new JSONObject { type = Type.NUMBER, n = double.Parse(val.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture), i = (long)val });
    }

    private JToken ToToken()
    {
        switch (type)
        {
            case Type.OBJECT:
                JObject obj = new JObject();
                for (int k = 0; k < list.Count; k++)
                {
                    obj[keys[k]] = list[k].ToToken();
                }
                return obj;
            case Type.ARRAY:
                JArray arr = new JArray();
                foreach (JSONObject item in list)
                {
                    arr.Add(item.ToToken());
                }
                return arr;
            case Type.STRING:
                return new JValue(str);
            case Type.NUMBER:
                return useInt ? new JValue(i) : new JValue(n);
            case Type.BOOL:
                return new JValue(b);
            default:
                return JValue.CreateNull();
        }
    }

    public override string ToString()
    {
        return ToToken().ToString(Formatting.None);
    }
}
