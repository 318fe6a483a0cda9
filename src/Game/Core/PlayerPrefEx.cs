/*
 * Wraps PlayerPrefs. Ints and strings pass straight through; classes, lists and dictionaries are
 * stored as JSON strings by Newtonsoft.Json with one shared settings object. Those settings ignore
 * reference loops and replace field values instead of merging into them. Their resolver builds
 * types without a parameterless constructor as uninitialised objects. init records the game
 * version under a fixed key that getPrefVersion reads back. Only init calls PlayerPrefs.Save.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

// PlayerPrefs with JSON forms for classes, lists and dictionaries.
// A missing key reads as 0, "", null (class), or an empty list/dictionary.
public static class PlayerPrefEx
{
    const string PREF_VERSION_KEY = "_prefVersion";

    // Save data classes are read without running their constructors, as Unity's serializer does.
    class SaveContractResolver : DefaultContractResolver
    {
        protected override JsonObjectContract CreateObjectContract(Type objectType)
        {
            JsonObjectContract contract = base.CreateObjectContract(objectType);
            // Applies only to reference types with no parameterless constructor of any visibility;
            // for example, a class whose sole constructor takes an int is created with all fields
            // at default and then filled from the JSON.
            if (!objectType.IsValueType && objectType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
            {
                // Clearing the creator parameters and OverrideCreator keeps Json.NET from calling
                // the parameterised constructor, so DefaultCreator is used instead.
                contract.CreatorParameters.Clear();
                contract.OverrideCreator = null;
                contract.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
                contract.DefaultCreatorNonPublic = false;
            }
            return contract;
        }
    }

    /// <summary>
    /// Replace makes a field that already holds an object, such as a list from an initialiser, get
    /// a new one from the JSON instead of having entries appended.
    /// </summary>
    static readonly JsonSerializerSettings _jsonSettings = new JsonSerializerSettings
    {
        ContractResolver = new SaveContractResolver(),
        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        ObjectCreationHandling = ObjectCreationHandling.Replace
    };

    // Records which game version wrote the save.
    public static void init()
    {
        // Reads the first row of gameVersionDts, so that table must be loaded before init is
        // called.
        PlayerPrefs.SetString(PREF_VERSION_KEY, DBLoader.gameVersionDts[0].GameVer);
        PlayerPrefs.Save();
    }

    public static string getPrefVersion()
    {
        return PlayerPrefs.GetString(PREF_VERSION_KEY, string.Empty);
    }

    public static void setInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static int getInt(string key)
    {
        return PlayerPrefs.GetInt(key, 0);
    }

    public static void setString(string key, string value)
    {
        // A null value is stored as an empty string, which getString returns the same way as a
        // missing key.
        PlayerPrefs.SetString(key, value ?? string.Empty);
    }

    public static string getString(string key)
    {
        return PlayerPrefs.GetString(key, string.Empty);
    }

    public static void setClass<T>(string key, T value)
    {
        PlayerPrefs.SetString(key, JsonConvert.SerializeObject(value, _jsonSettings));
    }

    public static T getClass<T>(string key)
    {
        string json = PlayerPrefs.GetString(key, string.Empty);
        // A missing key or a stored empty string gives default(T): null for classes, 0 or false
        // for value types.
        if (string.IsNullOrEmpty(json))
        {
            return default(T);
        }
        return JsonConvert.DeserializeObject<T>(json, _jsonSettings);
    }

    public static void setList<T>(string key, List<T> value)
    {
        // A null list is saved as an empty JSON array, and getList also turns a missing key into
        // an empty list.
        setClass(key, value ?? new List<T>());
    }

    public static List<T> getList<T>(string key)
    {
        List<T> list = getClass<List<T>>(key);
        return list ?? new List<T>();
    }

    public static void setDic<K, V>(string key, Dictionary<K, V> value)
    {
        setClass(key, value ?? new Dictionary<K, V>());
    }

    public static Dictionary<K, V> getDic<K, V>(string key)
    {
        Dictionary<K, V> dic = getClass<Dictionary<K, V>>(key);
        return dic ?? new Dictionary<K, V>();
    }
}
