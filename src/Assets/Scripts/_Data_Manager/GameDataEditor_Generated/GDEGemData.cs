// This file is automatically regenerated. DO NOT EDIT.
// Generated from Game Data Editor 

using GameDataEditor;
using System;
using System.Collections.Generic;
namespace GameDataEditor {
public class GDEGemData : IGDEData
{
    public GDEGemData(string key) : base(key)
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
    public int Tier
    {
        get
        {
            return _Tier;
        }
        set
        {
            if (_Tier != value)
            {
                _Tier = value;
                GDEDataManager.SetInt(_key, TierKey, _Tier);
            }
        }
    }
    public int AbilitiesIndex
    {
        get
        {
            return _AbilitiesIndex;
        }
        set
        {
            if (_AbilitiesIndex != value)
            {
                _AbilitiesIndex = value;
                GDEDataManager.SetInt(_key, AbilitiesIndexKey, _AbilitiesIndex);
            }
        }
    }
    public string DescENG
    {
        get
        {
            return _DescENG;
        }
        set
        {
            if (_DescENG != value)
            {
                _DescENG = value;
                GDEDataManager.SetString(_key, DescENGKey, _DescENG);
            }
        }
    }
    public string DescKOR
    {
        get
        {
            return _DescKOR;
        }
        set
        {
            if (_DescKOR != value)
            {
                _DescKOR = value;
                GDEDataManager.SetString(_key, DescKORKey, _DescKOR);
            }
        }
    }
    public string DescCHN
    {
        get
        {
            return _DescCHN;
        }
        set
        {
            if (_DescCHN != value)
            {
                _DescCHN = value;
                GDEDataManager.SetString(_key, DescCHNKey, _DescCHN);
            }
        }
    }
    public void Set_SuffixIndex()
    {
        GDEDataManager.SetIntList(_key, SuffixIndexKey, SuffixIndex);
    }
    public void Set_StatRange()
    {
        GDEDataManager.SetFloatList(_key, StatRangeKey, StatRange);
    }
    public override Dictionary<string,object> SaveToDict()
    {
        Dictionary<string,object> dict = new Dictionary<string,object>();
        dict.Add("_gdeSchema", "Gem");
        dict.Merge(true, Index.ToGDEDict(IndexKey));
        dict.Merge(true, Tier.ToGDEDict(TierKey));
        dict.Merge(true, AbilitiesIndex.ToGDEDict(AbilitiesIndexKey));
        dict.Merge(true, DescENG.ToGDEDict(DescENGKey));
        dict.Merge(true, DescKOR.ToGDEDict(DescKORKey));
        dict.Merge(true, DescCHN.ToGDEDict(DescCHNKey));
        dict.Merge(true, SuffixIndex.ToGDEDict(SuffixIndexKey));
        dict.Merge(true, StatRange.ToGDEDict(StatRangeKey));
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
        dict.TryGetInt(TierKey, out _Tier);
        dict.TryGetInt(AbilitiesIndexKey, out _AbilitiesIndex);
        dict.TryGetString(DescENGKey, out _DescENG);
        dict.TryGetString(DescKORKey, out _DescKOR);
        dict.TryGetString(DescCHNKey, out _DescCHN);
        dict.TryGetIntList(SuffixIndexKey, out SuffixIndex);
        dict.TryGetFloatList(StatRangeKey, out StatRange);
        LoadFromSavedData(dataKey);
    }
    public override void LoadFromSavedData(string dataKey)
    {
        _key = dataKey;
        _Index = GDEDataManager.GetInt(_key, IndexKey, _Index);
        _Tier = GDEDataManager.GetInt(_key, TierKey, _Tier);
        _AbilitiesIndex = GDEDataManager.GetInt(_key, AbilitiesIndexKey, _AbilitiesIndex);
        _DescENG = GDEDataManager.GetString(_key, DescENGKey, _DescENG);
        _DescKOR = GDEDataManager.GetString(_key, DescKORKey, _DescKOR);
        _DescCHN = GDEDataManager.GetString(_key, DescCHNKey, _DescCHN);
        SuffixIndex = GDEDataManager.GetIntList(_key, SuffixIndexKey, SuffixIndex);
        StatRange = GDEDataManager.GetFloatList(_key, StatRangeKey, StatRange);
    }
    #endregion
    public GDEGemData ShallowClone()
    {
        GDEGemData item = new GDEGemData(System.Guid.NewGuid().ToString());
        item.Index = Index;
        item.Tier = Tier;
        item.AbilitiesIndex = AbilitiesIndex;
        item.DescENG = DescENG;
        item.DescKOR = DescKOR;
        item.DescCHN = DescCHN;
        item.SuffixIndex = new List<int>(SuffixIndex);
        item.Set_SuffixIndex();
        item.StatRange = new List<float>(StatRange);
        item.Set_StatRange();
        return item;
    }
    public GDEGemData DeepClone()
    {
        GDEGemData item = ShallowClone();
        return item;
    }
    public void Reset_Index()
    {
        GDEDataManager.ResetToDefault(_key, IndexKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        dict.TryGetInt(IndexKey, out _Index);
    }
    public void Reset_Tier()
    {
        GDEDataManager.ResetToDefault(_key, TierKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        dict.TryGetInt(TierKey, out _Tier);
    }
    public void Reset_AbilitiesIndex()
    {
        GDEDataManager.ResetToDefault(_key, AbilitiesIndexKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        dict.TryGetInt(AbilitiesIndexKey, out _AbilitiesIndex);
    }
    public void Reset_DescENG()
    {
        GDEDataManager.ResetToDefault(_key, DescENGKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        dict.TryGetString(DescENGKey, out _DescENG);
    }
    public void Reset_DescKOR()
    {
        GDEDataManager.ResetToDefault(_key, DescKORKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        dict.TryGetString(DescKORKey, out _DescKOR);
    }
    public void Reset_DescCHN()
    {
        GDEDataManager.ResetToDefault(_key, DescCHNKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        dict.TryGetString(DescCHNKey, out _DescCHN);
    }
    public void Reset_SuffixIndex()
    {
        GDEDataManager.ResetToDefault(_key, SuffixIndexKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        dict.TryGetIntList(SuffixIndexKey, out SuffixIndex);
    }
    public void Reset_StatRange()
    {
        GDEDataManager.ResetToDefault(_key, StatRangeKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        dict.TryGetFloatList(StatRangeKey, out StatRange);
    }
    public void ResetAll()
    {
        GDEDataManager.ResetToDefault(_key, IndexKey);
        GDEDataManager.ResetToDefault(_key, TierKey);
        GDEDataManager.ResetToDefault(_key, SuffixIndexKey);
        GDEDataManager.ResetToDefault(_key, AbilitiesIndexKey);
        GDEDataManager.ResetToDefault(_key, StatRangeKey);
        GDEDataManager.ResetToDefault(_key, DescENGKey);
        GDEDataManager.ResetToDefault(_key, DescKORKey);
        GDEDataManager.ResetToDefault(_key, DescCHNKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        LoadFromDict(_key, dict);
    }
    // Schema
    private static string IndexKey = "Index";
    private static string TierKey = "Tier";
    private static string AbilitiesIndexKey = "AbilitiesIndex";
    private static string DescENGKey = "DescENG";
    private static string DescKORKey = "DescKOR";
    private static string DescCHNKey = "DescCHN";
    private static string SuffixIndexKey = "SuffixIndex";
    private static string StatRangeKey = "StatRange";
    // The actual data storage values
    private int _Index;
    private int _Tier;
    private int _AbilitiesIndex;
    private string _DescENG;
    private string _DescKOR;
    private string _DescCHN;
    public List<int> SuffixIndex;
    public List<float> StatRange;
} // GDEGemData
} // GameDataEditor
