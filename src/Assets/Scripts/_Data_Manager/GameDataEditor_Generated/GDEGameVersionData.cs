// This file is automatically regenerated. DO NOT EDIT.
// Generated from Game Data Editor 

using GameDataEditor;
using System;
using System.Collections.Generic;
namespace GameDataEditor {
public class GDEGameVersionData : IGDEData
{
    public GDEGameVersionData(string key) : base(key)
    {
        GDEDataManager.RegisterItem(this.SchemaName(), key);
    }
    public string BuildType
    {
        get
        {
            return _BuildType;
        }
        set
        {
            if (_BuildType != value)
            {
                _BuildType = value;
                GDEDataManager.SetString(_key, BuildTypeKey, _BuildType);
            }
        }
    }
    public string GameVer
    {
        get
        {
            return _GameVer;
        }
        set
        {
            if (_GameVer != value)
            {
                _GameVer = value;
                GDEDataManager.SetString(_key, GameVerKey, _GameVer);
            }
        }
    }
    public override Dictionary<string,object> SaveToDict()
    {
        Dictionary<string,object> dict = new Dictionary<string,object>();
        dict.Add("_gdeSchema", "GameVersion");
        dict.Merge(true, BuildType.ToGDEDict(BuildTypeKey));
        dict.Merge(true, GameVer.ToGDEDict(GameVerKey));
        return dict;
    }
    public override void UpdateCustomItems(bool rebuildKeyList)
    {
    }
    #region Loading and Deserialization functions
    public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
    {
        _key = dataKey;
        if (dict == null)
        {
            LoadFromSavedData(dataKey);
            return;
        }
        dict.TryGetString(BuildTypeKey, out _BuildType);
        dict.TryGetString(GameVerKey, out _GameVer);
        LoadFromSavedData(dataKey);
    }
    public override void LoadFromSavedData(string dataKey)
    {
        _key = dataKey;
        _BuildType = GDEDataManager.GetString(_key, BuildTypeKey, _BuildType);
        _GameVer = GDEDataManager.GetString(_key, GameVerKey, _GameVer);
    }
    #endregion
    public GDEGameVersionData ShallowClone()
    {
        GDEGameVersionData item = new GDEGameVersionData(System.Guid.NewGuid().ToString());
        item.BuildType = BuildType;
        item.GameVer = GameVer;
        return item;
    }
    public GDEGameVersionData DeepClone()
    {
        GDEGameVersionData item = ShallowClone();
        return item;
    }
    public void Reset_BuildType()
    {
        GDEDataManager.ResetToDefault(_key, BuildTypeKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        dict.TryGetString(BuildTypeKey, out _BuildType);
    }
    public void Reset_GameVer()
    {
        GDEDataManager.ResetToDefault(_key, GameVerKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        dict.TryGetString(GameVerKey, out _GameVer);
    }
    public void ResetAll()
    {
        GDEDataManager.ResetToDefault(_key, BuildTypeKey);
        GDEDataManager.ResetToDefault(_key, GameVerKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        LoadFromDict(_key, dict);
    }
    // Schema
    private static string BuildTypeKey = "BuildType";
    private static string GameVerKey = "GameVer";
    // The actual data storage values
    private string _BuildType;
    private string _GameVer;
} // GDEGameVersionData
} // GameDataEditor
