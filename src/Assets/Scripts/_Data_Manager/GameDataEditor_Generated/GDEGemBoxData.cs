// This file is automatically regenerated. DO NOT EDIT.
// Generated from Game Data Editor 

using GameDataEditor;
using System;
using System.Collections.Generic;
namespace GameDataEditor {
public class GDEGemBoxData : IGDEData
{
    public GDEGemBoxData(string key) : base(key)
    {
        GDEDataManager.RegisterItem(this.SchemaName(), key);
    }
    public int WaveStart
    {
        get
        {
            return _WaveStart;
        }
        set
        {
            if (_WaveStart != value)
            {
                _WaveStart = value;
                GDEDataManager.SetInt(_key, WaveStartKey, _WaveStart);
            }
        }
    }
    public int WaveEnd
    {
        get
        {
            return _WaveEnd;
        }
        set
        {
            if (_WaveEnd != value)
            {
                _WaveEnd = value;
                GDEDataManager.SetInt(_key, WaveEndKey, _WaveEnd);
            }
        }
    }
    public void Set_GemNo()
    {
        GDEDataManager.SetIntList(_key, GemNoKey, GemNo);
    }
    public override Dictionary<string,object> SaveToDict()
    {
        Dictionary<string,object> dict = new Dictionary<string,object>();
        dict.Add("_gdeSchema", "GemBox");
        dict.Merge(true, WaveStart.ToGDEDict(WaveStartKey));
        dict.Merge(true, WaveEnd.ToGDEDict(WaveEndKey));
        dict.Merge(true, GemNo.ToGDEDict(GemNoKey));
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
        dict.TryGetInt(WaveStartKey, out _WaveStart);
        dict.TryGetInt(WaveEndKey, out _WaveEnd);
        dict.TryGetIntList(GemNoKey, out GemNo);
        LoadFromSavedData(dataKey);
    }
    public override void LoadFromSavedData(string dataKey)
    {
        _key = dataKey;
        _WaveStart = GDEDataManager.GetInt(_key, WaveStartKey, _WaveStart);
        _WaveEnd = GDEDataManager.GetInt(_key, WaveEndKey, _WaveEnd);
        GemNo = GDEDataManager.GetIntList(_key, GemNoKey, GemNo);
    }
    #endregion
    public GDEGemBoxData ShallowClone()
    {
        GDEGemBoxData item = new GDEGemBoxData(System.Guid.NewGuid().ToString());
        item.WaveStart = WaveStart;
        item.WaveEnd = WaveEnd;
        item.GemNo = new List<int>(GemNo);
        item.Set_GemNo();
        return item;
    }
    public GDEGemBoxData DeepClone()
    {
        GDEGemBoxData item = ShallowClone();
        return item;
    }
    public void Reset_WaveStart()
    {
        GDEDataManager.ResetToDefault(_key, WaveStartKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        dict.TryGetInt(WaveStartKey, out _WaveStart);
    }
    public void Reset_WaveEnd()
    {
        GDEDataManager.ResetToDefault(_key, WaveEndKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        dict.TryGetInt(WaveEndKey, out _WaveEnd);
    }
    public void Reset_GemNo()
    {
        GDEDataManager.ResetToDefault(_key, GemNoKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        dict.TryGetIntList(GemNoKey, out GemNo);
    }
    public void ResetAll()
    {
        GDEDataManager.ResetToDefault(_key, WaveStartKey);
        GDEDataManager.ResetToDefault(_key, WaveEndKey);
        GDEDataManager.ResetToDefault(_key, GemNoKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        LoadFromDict(_key, dict);
    }
    // Schema
    private static string WaveStartKey = "WaveStart";
    private static string WaveEndKey = "WaveEnd";
    private static string GemNoKey = "GemNo";
    // The actual data storage values
    private int _WaveStart;
    private int _WaveEnd;
    public List<int> GemNo;
} // GDEGemBoxData
} // GameDataEditor
