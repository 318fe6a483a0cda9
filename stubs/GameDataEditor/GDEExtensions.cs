// Stands in for the Game Data Editor runtime's dictionary and item extension methods (working replacement): reads field values
// from the dictionaries the data file gives (Newtonsoft.Json values: long, double, string, bool, List<object>).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace GameDataEditor
{
    public static class GDEExtensions
    {
        public static void Merge<TKey, TValue>(this Dictionary<TKey, TValue> dict, bool overwriteExisting, params Dictionary<TKey, TValue>[] dictionaries)
        {
            foreach (Dictionary<TKey, TValue> other in dictionaries)
            {
                if (other == null)
                {
                    continue;
                }
                foreach (KeyValuePair<TKey, TValue> pair in other)
                {
                    if (overwriteExisting || !dict.ContainsKey(pair.Key))
                    {
                        dict[pair.Key] = pair.Value;
                    }
                }
            }
        }

        public static void Merge<TKey, TValue>(this Dictionary<TKey, TValue> dict, params Dictionary<TKey, TValue>[] dictionaries)
        {
            dict.Merge(true, dictionaries);
        }

        // Looks the field up and converts it; on a missing field or a failed conversion value is default and the result false.
        private static bool TryGet<T>(Dictionary<string, object> dict, string key, Func<object, T> convert, out T value)
        {
            value = default(T);
            object raw;
            if (dict == null || key == null || !dict.TryGetValue(key, out raw))
            {
                return false;
            }
            try
            {
                value = convert(raw);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static int ToInt(object o)
        {
            return Convert.ToInt32(o, CultureInfo.InvariantCulture);
        }

        private static float ToFloat(object o)
        {
            return Convert.ToSingle(o, CultureInfo.InvariantCulture);
        }

        private static string ToText(object o)
        {
            return o == null ? null : Convert.ToString(o, CultureInfo.InvariantCulture);
        }

        private static List<T> ToList<T>(object o, Func<object, T> convert)
        {
            List<T> list = new List<T>();
            foreach (object item in (IEnumerable)o)
            {
                list.Add(convert(item));
            }
            return list;
        }

        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value)
        {
            return TryGet(dict, key, ToInt, out value);
        }

        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
        {
            return TryGet(dict, key, ToFloat, out value);
        }

        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
        {
            return TryGet(dict, key, ToText, out value);
        }

        public static bool TryGetIntList(this Dictionary<string, object> dict, string key, out List<int> value)
        {
            return TryGet(dict, key, o => ToList(o, ToInt), out value);
        }

        public static bool TryGetFloatList(this Dictionary<string, object> dict, string key, out List<float> value)
        {
            return TryGet(dict, key, o => ToList(o, ToFloat), out value);
        }

        public static bool TryGetStringList(this Dictionary<string, object> dict, string key, out List<string> value)
        {
            return TryGet(dict, key, o => ToList(o, ToText), out value);
        }

        public static string SchemaName<T>(this T data) where T : IGDEData
        {
            return GDEDataManager.SchemaOf(data != null ? data.GetType() : typeof(T));
        }

        public static string SchemaName<T>(this List<T> data) where T : IGDEData
        {
            return GDEDataManager.SchemaOf(typeof(T));
        }

        public static string SchemaName<T>(this List<List<T>> data) where T : IGDEData
        {
            return GDEDataManager.SchemaOf(typeof(T));
        }

        public static List<string> GetKeyList<T>(this List<T> list) where T : IGDEData
        {
            List<string> keys = new List<string>();
            if (list != null)
            {
                foreach (T item in list)
                {
                    keys.Add(item != null ? item.Key : string.Empty);
                }
            }
            return keys;
        }

        public static List<List<string>> GetKeyList<T>(this List<List<T>> list) where T : IGDEData
        {
            List<List<string>> keys = new List<List<string>>();
            if (list != null)
            {
                foreach (List<T> row in list)
                {
                    keys.Add(row.GetKeyList());
                }
            }
            return keys;
        }

        // An asset's path is its name (assets are loaded from Resources by name).
        public static string GetPath(this UnityEngine.Object asset)
        {
            return asset != null ? asset.name : string.Empty;
        }

        public static List<string> GetPathList<T>(this List<T> list) where T : UnityEngine.Object
        {
            List<string> paths = new List<string>();
            if (list != null)
            {
                foreach (T item in list)
                {
                    paths.Add(item.GetPath());
                }
            }
            return paths;
        }

        public static List<List<string>> GetPathList<T>(this List<List<T>> list) where T : UnityEngine.Object
        {
            List<List<string>> paths = new List<List<string>>();
            if (list != null)
            {
                foreach (List<T> row in list)
                {
                    paths.Add(row.GetPathList());
                }
            }
            return paths;
        }
    }
}
