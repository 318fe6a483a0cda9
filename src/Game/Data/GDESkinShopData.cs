// This file is automatically regenerated. DO NOT EDIT.
// Generated from Game Data Editor 

using GameDataEditor;
using System;
using System.Collections.Generic;
namespace GameDataEditor {
public class GDESkinShopData : IGDEData
{
    public GDESkinShopData(string key) : base(key)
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
    public string Type
    {
        get
        {
            return _Type;
        }
        set
        {
            if (_Type != value)
            {
                _Type = value;
                GDEDataManager.SetString(_key, TypeKey, _Type);
            }
        }
    }
    public string SkinName
    {
        get
        {
            return _SkinName;
        }
        set
        {
            if (_SkinName != value)
            {
                _SkinName = value;
                GDEDataManager.SetString(_key, SkinNameKey, _SkinName);
            }
        }
    }
    public string SpineName
    {
        get
        {
            return _SpineName;
        }
        set
        {
            if (_SpineName != value)
            {
                _SpineName = value;
                GDEDataManager.SetString(_key, SpineNameKey, _SpineName);
            }
        }
    }
    public string NameKor
    {
        get
        {
            return _NameKor;
        }
        set
        {
            if (_NameKor != value)
            {
                _NameKor = value;
                GDEDataManager.SetString(_key, NameKorKey, _NameKor);
            }
        }
    }
    public string NameEng
    {
        get
        {
            return _NameEng;
        }
        set
        {
            if (_NameEng != value)
            {
                _NameEng = value;
                GDEDataManager.SetString(_key, NameEngKey, _NameEng);
            }
        }
    }
    public string NameChn
    {
        get
        {
            return _NameChn;
        }
        set
        {
            if (_NameChn != value)
            {
                _NameChn = value;
                GDEDataManager.SetString(_key, NameChnKey, _NameChn);
            }
        }
    }
    public int AbilitiesIndex1
    {
        get
        {
            return _AbilitiesIndex1;
        }
        set
        {
            if (_AbilitiesIndex1 != value)
            {
                _AbilitiesIndex1 = value;
                GDEDataManager.SetInt(_key, AbilitiesIndex1Key, _AbilitiesIndex1);
            }
        }
    }
    public int SuffixIndex1
    {
        get
        {
            return _SuffixIndex1;
        }
        set
        {
            if (_SuffixIndex1 != value)
            {
                _SuffixIndex1 = value;
                GDEDataManager.SetInt(_key, SuffixIndex1Key, _SuffixIndex1);
            }
        }
    }
    public float AbilitiesValue1
    {
        get
        {
            return _AbilitiesValue1;
        }
        set
        {
            if (_AbilitiesValue1 != value)
            {
                _AbilitiesValue1 = value;
                GDEDataManager.SetFloat(_key, AbilitiesValue1Key, _AbilitiesValue1);
            }
        }
    }
    public int AbilitiesIndex2
    {
        get
        {
            return _AbilitiesIndex2;
        }
        set
        {
            if (_AbilitiesIndex2 != value)
            {
                _AbilitiesIndex2 = value;
                GDEDataManager.SetInt(_key, AbilitiesIndex2Key, _AbilitiesIndex2);
            }
        }
    }
    public int SuffixIndex2
    {
        get
        {
            return _SuffixIndex2;
        }
        set
        {
            if (_SuffixIndex2 != value)
            {
                _SuffixIndex2 = value;
                GDEDataManager.SetInt(_key, SuffixIndex2Key, _SuffixIndex2);
            }
        }
    }
    public float AbilitiesValue2
    {
        get
        {
            return _AbilitiesValue2;
        }
        set
        {
            if (_AbilitiesValue2 != value)
            {
                _AbilitiesValue2 = value;
                GDEDataManager.SetFloat(_key, AbilitiesValue2Key, _AbilitiesValue2);
            }
        }
    }
    public int NeedIndex
    {
        get
        {
            return _NeedIndex;
        }
        set
        {
            if (_NeedIndex != value)
            {
                _NeedIndex = value;
                GDEDataManager.SetInt(_key, NeedIndexKey, _NeedIndex);
            }
        }
    }
    public int NeedValue
    {
        get
        {
            return _NeedValue;
        }
        set
        {
            if (_NeedValue != value)
            {
                _NeedValue = value;
                GDEDataManager.SetInt(_key, NeedValueKey, _NeedValue);
            }
        }
    }
    public int AdsCnt
    {
        get
        {
            return _AdsCnt;
        }
        set
        {
            if (_AdsCnt != value)
            {
                _AdsCnt = value;
                GDEDataManager.SetInt(_key, AdsCntKey, _AdsCnt);
            }
        }
    }
    public override Dictionary<string,object> SaveToDict()
    {
        Dictionary<string,object> dict = new Dictionary<string,object>();
        dict.Add("_gdeSchema", "SkinShop");
        dict.Merge(true, Index.ToGDEDict(IndexKey));
        dict.Merge(true, Type.ToGDEDict(TypeKey));
        dict.Merge(true, SkinName.ToGDEDict(SkinNameKey));
        dict.Merge(true, SpineName.ToGDEDict(SpineNameKey));
        dict.Merge(true, NameKor.ToGDEDict(NameKorKey));
        dict.Merge(true, NameEng.ToGDEDict(NameEngKey));
        dict.Merge(true, NameChn.ToGDEDict(NameChnKey));
        dict.Merge(true, AbilitiesIndex1.ToGDEDict(AbilitiesIndex1Key));
        dict.Merge(true, SuffixIndex1.ToGDEDict(SuffixIndex1Key));
        dict.Merge(true, AbilitiesValue1.ToGDEDict(AbilitiesValue1Key));
        dict.Merge(true, AbilitiesIndex2.ToGDEDict(AbilitiesIndex2Key));
        dict.Merge(true, SuffixIndex2.ToGDEDict(SuffixIndex2Key));
        dict.Merge(true, AbilitiesValue2.ToGDEDict(AbilitiesValue2Key));
        dict.Merge(true, NeedIndex.ToGDEDict(NeedIndexKey));
        dict.Merge(true, NeedValue.ToGDEDict(NeedValueKey));
        dict.Merge(true, AdsCnt.ToGDEDict(AdsCntKey));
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
        dict.TryGetString(TypeKey, out _Type);
        dict.TryGetString(SkinNameKey, out _SkinName);
        dict.TryGetString(SpineNameKey, out _SpineName);
        dict.TryGetString(NameKorKey, out _NameKor);
        dict.TryGetString(NameEngKey, out _NameEng);
        dict.TryGetString(NameChnKey, out _NameChn);
        dict.TryGetInt(AbilitiesIndex1Key, out _AbilitiesIndex1);
        dict.TryGetInt(SuffixIndex1Key, out _SuffixIndex1);
        dict.TryGetFloat(AbilitiesValue1Key, out _AbilitiesValue1);
        dict.TryGetInt(AbilitiesIndex2Key, out _AbilitiesIndex2);
        dict.TryGetInt(SuffixIndex2Key, out _SuffixIndex2);
        dict.TryGetFloat(AbilitiesValue2Key, out _AbilitiesValue2);
        dict.TryGetInt(NeedIndexKey, out _NeedIndex);
        dict.TryGetInt(NeedValueKey, out _NeedValue);
        dict.TryGetInt(AdsCntKey, out _AdsCnt);
        LoadFromSavedData(dataKey);
    }
    public override void LoadFromSavedData(string dataKey)
    {
        _key = dataKey;
        _Index = GDEDataManager.GetInt(_key, IndexKey, _Index);
        _Type = GDEDataManager.GetString(_key, TypeKey, _Type);
        _SkinName = GDEDataManager.GetString(_key, SkinNameKey, _SkinName);
        _SpineName = GDEDataManager.GetString(_key, SpineNameKey, _SpineName);
        _NameKor = GDEDataManager.GetString(_key, NameKorKey, _NameKor);
        _NameEng = GDEDataManager.GetString(_key, NameEngKey, _NameEng);
        _NameChn = GDEDataManager.GetString(_key, NameChnKey, _NameChn);
        _AbilitiesIndex1 = GDEDataManager.GetInt(_key, AbilitiesIndex1Key, _AbilitiesIndex1);
        _SuffixIndex1 = GDEDataManager.GetInt(_key, SuffixIndex1Key, _SuffixIndex1);
        _AbilitiesValue1 = GDEDataManager.GetFloat(_key, AbilitiesValue1Key, _AbilitiesValue1);
        _AbilitiesIndex2 = GDEDataManager.GetInt(_key, AbilitiesIndex2Key, _AbilitiesIndex2);
        _SuffixIndex2 = GDEDataManager.GetInt(_key, SuffixIndex2Key, _SuffixIndex2);
        _AbilitiesValue2 = GDEDataManager.GetFloat(_key, AbilitiesValue2Key, _AbilitiesValue2);
        _NeedIndex = GDEDataManager.GetInt(_key, NeedIndexKey, _NeedIndex);
        _NeedValue = GDEDataManager.GetInt(_key, NeedValueKey, _NeedValue);
        _AdsCnt = GDEDataManager.GetInt(_key, AdsCntKey, _AdsCnt);
    }
    #endregion
    // Schema
    private static string IndexKey = "Index";
    private static string TypeKey = "Type";
    private static string SkinNameKey = "SkinName";
    private static string SpineNameKey = "SpineName";
    private static string NameKorKey = "NameKor";
    private static string NameEngKey = "NameEng";
    private static string NameChnKey = "NameChn";
    private static string AbilitiesIndex1Key = "AbilitiesIndex1";
    private static string SuffixIndex1Key = "SuffixIndex1";
    private static string AbilitiesValue1Key = "AbilitiesValue1";
    private static string AbilitiesIndex2Key = "AbilitiesIndex2";
    private static string SuffixIndex2Key = "SuffixIndex2";
    private static string AbilitiesValue2Key = "AbilitiesValue2";
    private static string NeedIndexKey = "NeedIndex";
    private static string NeedValueKey = "NeedValue";
    private static string AdsCntKey = "AdsCnt";
    // The actual data storage values
    private int _Index;
    private string _Type;
    private string _SkinName;
    private string _SpineName;
    private string _NameKor;
    private string _NameEng;
    private string _NameChn;
    private int _AbilitiesIndex1;
    private int _SuffixIndex1;
    private float _AbilitiesValue1;
    private int _AbilitiesIndex2;
    private int _SuffixIndex2;
    private float _AbilitiesValue2;
    private int _NeedIndex;
    private int _NeedValue;
    private int _AdsCnt;
} // GDESkinShopData
} // GameDataEditor
