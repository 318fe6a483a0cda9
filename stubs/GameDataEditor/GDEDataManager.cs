// Stands in for the Game Data Editor runtime's GDEDataManager (working replacement): reads the GDE data file from Resources
// with Newtonsoft.Json and keeps changed field values as overrides in UnityEngine.PlayerPrefs ("GDE:<item>:<field>", lists as JSON).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace GameDataEditor
{
    public static class GDEDataManager
    {
        private static Dictionary<string, Dictionary<string, object>> _items = new Dictionary<string, Dictionary<string, object>>();

        // Loads Resources/<filePath> (one JSON object: item key -> fields with "_gdeSchema") in place of the loaded set.
        public static bool Init(string filePath, bool encrypted = false)
        {
            // The encrypted flag is ignored: the file is always parsed as plain JSON, whereas the
            // GDE runtime decrypts an encrypted data file first.
            TextAsset asset = Resources.Load(filePath) as TextAsset;
            if (asset == null)
            {
                Debug.LogError("GDE data not found: " + filePath);
                return false;
            }
            Dictionary<string, Dictionary<string, object>> items = new Dictionary<string, Dictionary<string, object>>();
            foreach (KeyValuePair<string, object> item in (Dictionary<string, object>)JsonFx.Json.JsonReader.ReadPlain(asset.text, true))
            {
                items[item.Key] = (Dictionary<string, object>)item.Value;
            }
            _items = items;
            return true;
        }

        public static bool Get(string key, out Dictionary<string, object> data)
        {
            return _items.TryGetValue(key, out data);
        }

        // Every loaded item of T's schema (class name without "GDE" and "Data"), with its fields loaded.
        public static List<T> GetAllItems<T>() where T : IGDEData
        {
            string schema = SchemaOf(typeof(T));
            List<T> list = new List<T>();
            foreach (KeyValuePair<string, Dictionary<string, object>> item in _items.ToList())
            {
                object itemSchema;
                if (item.Value.TryGetValue("_gdeSchema", out itemSchema) && schema.Equals(itemSchema))
                {
                    T data = (T)Activator.CreateInstance(typeof(T), item.Key);
                    data.LoadFromDict(item.Key, item.Value);
                    list.Add(data);
                }
            }
            return list;
        }

        internal static string SchemaOf(Type type)
        {
            string name = type.Name;
            if (name.StartsWith("GDE"))
            {
                name = name.Substring(3);
            }
            if (name.EndsWith("Data"))
            {
                name = name.Substring(0, name.Length - 4);
            }
            return name;
        }

        // Items are listed by the "_gdeSchema" of the loaded set; items made at run time are not saved.
        public static void RegisterItem(string schema, string key)
        {
        }

        private static string PrefKey(string key, string field)
        {
            return "GDE:" + key + ":" + field;
        }

        public static void ResetToDefault(string itemName, string fieldName)
        {
            PlayerPrefs.DeleteKey(PrefKey(itemName, fieldName));
        }

        // The saved value of the field, else the data file's.
        private static T Saved<T>(string key, string field, T defaultVal, Func<string, T> read)
        {
            string k = PrefKey(key, field);
            return PlayerPrefs.HasKey(k) ? read(k) : defaultVal;
        }

        public static int GetInt(string key, string field, int defaultVal)
        {
            return Saved(key, field, defaultVal, PlayerPrefs.GetInt);
        }

        public static void SetInt(string key, string field, int value)
        {
            PlayerPrefs.SetInt(PrefKey(key, field), value);
        }

        public static float GetFloat(string key, string field, float defaultVal)
        {
            return Saved(key, field, defaultVal, PlayerPrefs.GetFloat);
        }

        public static void SetFloat(string key, string field, float value)
        {
            PlayerPrefs.SetFloat(PrefKey(key, field), value);
        }

        public static string GetString(string key, string field, string defaultVal)
        {
            return Saved(key, field, defaultVal, PlayerPrefs.GetString);
        }

        public static void SetString(string key, string field, string value)
        {
            PlayerPrefs.SetString(PrefKey(key, field), value);
        }

        private static List<T> GetList<T>(string key, string field, List<T> defaultVal)
        {
            return Saved(key, field, defaultVal, k => JsonConvert.DeserializeObject<List<T>>(PlayerPrefs.GetString(k)));
        }

        private static void SetList<T>(string key, string field, List<T> value)
        {
            PlayerPrefs.SetString(PrefKey(key, field), JsonConvert.SerializeObject(value));
        }

        public static List<int> GetIntList(string key, string field, List<int> defaultVal)
        {
            return GetList(key, field, defaultVal);
        }

        public static void SetIntList(string key, string field, List<int> value)
        {
            SetList(key, field, value);
        }

        public static List<float> GetFloatList(string key, string field, List<float> defaultVal)
        {
            return GetList(key, field, defaultVal);
        }

        public static void SetFloatList(string key, string field, List<float> value)
        {
            SetList(key, field, value);
        }

        public static List<string> GetStringList(string key, string field, List<string> defaultVal)
        {
            return GetList(key, field, defaultVal);
        }

        public static void SetStringList(string key, string field, List<string> value)
        {
            SetList(key, field, value);
        }
    }
}
