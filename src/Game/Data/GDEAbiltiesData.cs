// This file is automatically regenerated. DO NOT EDIT.
// Generated from Game Data Editor 

using GameDataEditor;
using System;
using System.Collections.Generic;
namespace GameDataEditor {
public class GDEAbiltiesData : IGDEData
{
    public GDEAbiltiesData(string key) : base(key)
    {
        GDEDataManager.RegisterItem(this.SchemaName(), key);
    }
    public int Index
    {
        get
        {
            return _Index;
        }
        set
        {
            if (_Index != value)
            {
                _Index = value;
                GDEDataManager.SetInt(_key, IndexKey, _Index);
            }
        }
    }
    public string Desc
    {
        get
        {
            return _Desc;
        }
        set
        {
            if (_Desc != value)
            {
                _Desc = value;
                GDEDataManager.SetString(_key, DescKey, _Desc);
            }
        }
    }
    public string Abilties
    {
        get
        {
            return _Abilties;
        }
        set
        {
            if (_Abilties != value)
            {
                _Abilties = value;
                GDEDataManager.SetString(_key, AbiltiesKey, _Abilties);
            }
        }
    }
    public string AbiltiesENG
    {
        get
        {
            return _AbiltiesENG;
        }
        set
        {
            if (_AbiltiesENG != value)
            {
                _AbiltiesENG = value;
                GDEDataManager.SetString(_key, AbiltiesENGKey, _AbiltiesENG);
            }
        }
    }
    public string AbiltiesCHN
    {
        get
        {
            return _AbiltiesCHN;
        }
        set
        {
            if (_AbiltiesCHN != value)
            {
                _AbiltiesCHN = value;
                GDEDataManager.SetString(_key, AbiltiesCHNKey, _AbiltiesCHN);
            }
        }
    }
    public override Dictionary<string,object> SaveToDict()
    {
        Dictionary<string,object> dict = new Dictionary<string,object>();
        dict.Add("_gdeSchema", "Abilties");
        dict.Merge(true, Index.ToGDEDict(IndexKey));
        dict.Merge(true, Desc.ToGDEDict(DescKey));
        dict.Merge(true, Abilties.ToGDEDict(AbiltiesKey));
        dict.Merge(true, AbiltiesENG.ToGDEDict(AbiltiesENGKey));
        dict.Merge(true, AbiltiesCHN.ToGDEDict(AbiltiesCHNKey));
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
        dict.TryGetInt(IndexKey, out _Index);
        dict.TryGetString(DescKey, out _Desc);
        dict.TryGetString(AbiltiesKey, out _Abilties);
        dict.TryGetString(AbiltiesENGKey, out _AbiltiesENG);
        dict.TryGetString(AbiltiesCHNKey, out _AbiltiesCHN);
        LoadFromSavedData(dataKey);
    }
    public override void LoadFromSavedData(string dataKey)
    {
        _key = dataKey;
        _Index = GDEDataManager.GetInt(_key, IndexKey, _Index);
        _Desc = GDEDataManager.GetString(_key, DescKey, _Desc);
        _Abilties = GDEDataManager.GetString(_key, AbiltiesKey, _Abilties);
        _AbiltiesENG = GDEDataManager.GetString(_key, AbiltiesENGKey, _AbiltiesENG);
        _AbiltiesCHN = GDEDataManager.GetString(_key, AbiltiesCHNKey, _AbiltiesCHN);
    }
    #endregion
    // Schema
    private static string IndexKey = "Index";
    private static string DescKey = "Desc";
    private static string AbiltiesKey = "Abilties";
    private static string AbiltiesENGKey = "AbiltiesENG";
    private static string AbiltiesCHNKey = "AbiltiesCHN";
    // The actual data storage values
    private int _Index;
    private string _Desc;
    private string _Abilties;
    private string _AbiltiesENG;
    private string _AbiltiesCHN;
} // GDEAbiltiesData
} // GameDataEditor
