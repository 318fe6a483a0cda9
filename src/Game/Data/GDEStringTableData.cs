// This file is automatically regenerated. DO NOT EDIT.
// Generated from Game Data Editor 

using GameDataEditor;
using System;
using System.Collections.Generic;
namespace GameDataEditor {
public class GDEStringTableData : IGDEData
{
    public GDEStringTableData(string key) : base(key)
    {
        GDEDataManager.RegisterItem(this.SchemaName(), key);
    }
    public string id
    {
        get
        {
            return _id;
        }
        set
        {
            if (_id != value)
            {
                _id = value;
                GDEDataManager.SetString(_key, idKey, _id);
            }
        }
    }
    public string Kor
    {
        get
        {
            return _Kor;
        }
        set
        {
            if (_Kor != value)
            {
                _Kor = value;
                GDEDataManager.SetString(_key, KorKey, _Kor);
            }
        }
    }
    public string Eng
    {
        get
        {
            return _Eng;
        }
        set
        {
            if (_Eng != value)
            {
                _Eng = value;
                GDEDataManager.SetString(_key, EngKey, _Eng);
            }
        }
    }
    public string Chn
    {
        get
        {
            return _Chn;
        }
        set
        {
            if (_Chn != value)
            {
                _Chn = value;
                GDEDataManager.SetString(_key, ChnKey, _Chn);
            }
        }
    }
    public override Dictionary<string,object> SaveToDict()
    {
        Dictionary<string,object> dict = new Dictionary<string,object>();
        dict.Add("_gdeSchema", "StringTable");
        dict.Merge(true, id.ToGDEDict(idKey));
        dict.Merge(true, Kor.ToGDEDict(KorKey));
        dict.Merge(true, Eng.ToGDEDict(EngKey));
        dict.Merge(true, Chn.ToGDEDict(ChnKey));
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
        dict.TryGetString(idKey, out _id);
        dict.TryGetString(KorKey, out _Kor);
        dict.TryGetString(EngKey, out _Eng);
        dict.TryGetString(ChnKey, out _Chn);
        LoadFromSavedData(dataKey);
    }
    public override void LoadFromSavedData(string dataKey)
    {
        _key = dataKey;
        _id = GDEDataManager.GetString(_key, idKey, _id);
        _Kor = GDEDataManager.GetString(_key, KorKey, _Kor);
        _Eng = GDEDataManager.GetString(_key, EngKey, _Eng);
        _Chn = GDEDataManager.GetString(_key, ChnKey, _Chn);
    }
    #endregion
    // Schema
    private static string idKey = "id";
    private static string KorKey = "Kor";
    private static string EngKey = "Eng";
    private static string ChnKey = "Chn";
    // The actual data storage values
    private string _id;
    private string _Kor;
    private string _Eng;
    private string _Chn;
} // GDEStringTableData
} // GameDataEditor
