// This file is automatically regenerated. DO NOT EDIT.
// Generated from Game Data Editor 

using GameDataEditor;
using System;
using System.Collections.Generic;
namespace GameDataEditor {
public class GDEUpgradeData : IGDEData
{
    public GDEUpgradeData(string key) : base(key)
    {
        GDEDataManager.RegisterItem(this.SchemaName(), key);
    }
    public string CostKind
    {
        get
        {
            return _CostKind;
        }
        set
        {
            if (_CostKind != value)
            {
                _CostKind = value;
                GDEDataManager.SetString(_key, CostKindKey, _CostKind);
            }
        }
    }
    public int CostFirst
    {
        get
        {
            return _CostFirst;
        }
        set
        {
            if (_CostFirst != value)
            {
                _CostFirst = value;
                GDEDataManager.SetInt(_key, CostFirstKey, _CostFirst);
            }
        }
    }
    public int CostIncrease
    {
        get
        {
            return _CostIncrease;
        }
        set
        {
            if (_CostIncrease != value)
            {
                _CostIncrease = value;
                GDEDataManager.SetInt(_key, CostIncreaseKey, _CostIncrease);
            }
        }
    }
    public override Dictionary<string,object> SaveToDict()
    {
        Dictionary<string,object> dict = new Dictionary<string,object>();
        dict.Add("_gdeSchema", "Upgrade");
        dict.Merge(true, CostKind.ToGDEDict(CostKindKey));
        dict.Merge(true, CostFirst.ToGDEDict(CostFirstKey));
        dict.Merge(true, CostIncrease.ToGDEDict(CostIncreaseKey));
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
        dict.TryGetString(CostKindKey, out _CostKind);
        dict.TryGetInt(CostFirstKey, out _CostFirst);
        dict.TryGetInt(CostIncreaseKey, out _CostIncrease);
        LoadFromSavedData(dataKey);
    }
    public override void LoadFromSavedData(string dataKey)
    {
        _key = dataKey;
        _CostKind = GDEDataManager.GetString(_key, CostKindKey, _CostKind);
        _CostFirst = GDEDataManager.GetInt(_key, CostFirstKey, _CostFirst);
        _CostIncrease = GDEDataManager.GetInt(_key, CostIncreaseKey, _CostIncrease);
    }
    #endregion
    // Schema
    private static string CostKindKey = "CostKind";
    private static string CostFirstKey = "CostFirst";
    private static string CostIncreaseKey = "CostIncrease";
    // The actual data storage values
    private string _CostKind;
    private int _CostFirst;
    private int _CostIncrease;
} // GDEUpgradeData
} // GameDataEditor
