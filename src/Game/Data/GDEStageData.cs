// This file is automatically regenerated. DO NOT EDIT.
// Generated from Game Data Editor 

using GameDataEditor;
using System;
using System.Collections.Generic;
namespace GameDataEditor {
public class GDEStageData : IGDEData
{
    public GDEStageData(string key) : base(key)
    {
        GDEDataManager.RegisterItem(this.SchemaName(), key);
    }
    public int StageIndex
    {
        get
        {
            return _StageIndex;
        }
        set
        {
            if (_StageIndex != value)
            {
                _StageIndex = value;
                GDEDataManager.SetInt(_key, StageIndexKey, _StageIndex);
            }
        }
    }
    public string StageRewardHero
    {
        get
        {
            return _StageRewardHero;
        }
        set
        {
            if (_StageRewardHero != value)
            {
                _StageRewardHero = value;
                GDEDataManager.SetString(_key, StageRewardHeroKey, _StageRewardHero);
            }
        }
    }
    public void Set_StageRewardMoney1()
    {
        GDEDataManager.SetIntList(_key, StageRewardMoney1Key, StageRewardMoney1);
    }
    public override Dictionary<string,object> SaveToDict()
    {
        Dictionary<string,object> dict = new Dictionary<string,object>();
        dict.Add("_gdeSchema", "Stage");
        dict.Merge(true, StageIndex.ToGDEDict(StageIndexKey));
        dict.Merge(true, StageRewardHero.ToGDEDict(StageRewardHeroKey));
        dict.Merge(true, StageRewardMoney1.ToGDEDict(StageRewardMoney1Key));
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
        dict.TryGetInt(StageIndexKey, out _StageIndex);
        dict.TryGetString(StageRewardHeroKey, out _StageRewardHero);
        dict.TryGetIntList(StageRewardMoney1Key, out StageRewardMoney1);
        LoadFromSavedData(dataKey);
    }
    public override void LoadFromSavedData(string dataKey)
    {
        _key = dataKey;
        _StageIndex = GDEDataManager.GetInt(_key, StageIndexKey, _StageIndex);
        _StageRewardHero = GDEDataManager.GetString(_key, StageRewardHeroKey, _StageRewardHero);
        StageRewardMoney1 = GDEDataManager.GetIntList(_key, StageRewardMoney1Key, StageRewardMoney1);
    }
    #endregion
    // Schema
    private static string StageIndexKey = "StageIndex";
    private static string StageRewardHeroKey = "StageRewardHero";
    private static string StageRewardMoney1Key = "StageRewardMoney1";
    // The actual data storage values
    private int _StageIndex;
    private string _StageRewardHero;
    public List<int> StageRewardMoney1;
} // GDEStageData
} // GameDataEditor
