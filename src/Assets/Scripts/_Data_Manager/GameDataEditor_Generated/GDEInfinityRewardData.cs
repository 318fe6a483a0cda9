// This file is automatically regenerated. DO NOT EDIT.
// Generated from Game Data Editor 

using GameDataEditor;
using System;
using System.Collections.Generic;
namespace GameDataEditor {
public class GDEInfinityRewardData : IGDEData
{
    public GDEInfinityRewardData(string key) : base(key)
    {
        GDEDataManager.RegisterItem(this.SchemaName(), key);
    }
    public int NeedWave
    {
        get
        {
            return _NeedWave;
        }
        set
        {
            if (_NeedWave != value)
            {
                _NeedWave = value;
                GDEDataManager.SetInt(_key, NeedWaveKey, _NeedWave);
            }
        }
    }
    public int BoxNo
    {
        get
        {
            return _BoxNo;
        }
        set
        {
            if (_BoxNo != value)
            {
                _BoxNo = value;
                GDEDataManager.SetInt(_key, BoxNoKey, _BoxNo);
            }
        }
    }
    public int BoxCnt
    {
        get
        {
            return _BoxCnt;
        }
        set
        {
            if (_BoxCnt != value)
            {
                _BoxCnt = value;
                GDEDataManager.SetInt(_key, BoxCntKey, _BoxCnt);
            }
        }
    }
    public override Dictionary<string,object> SaveToDict()
    {
        Dictionary<string,object> dict = new Dictionary<string,object>();
        dict.Add("_gdeSchema", "InfinityReward");
        dict.Merge(true, NeedWave.ToGDEDict(NeedWaveKey));
        dict.Merge(true, BoxNo.ToGDEDict(BoxNoKey));
        dict.Merge(true, BoxCnt.ToGDEDict(BoxCntKey));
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
        dict.TryGetInt(NeedWaveKey, out _NeedWave);
        dict.TryGetInt(BoxNoKey, out _BoxNo);
        dict.TryGetInt(BoxCntKey, out _BoxCnt);
        LoadFromSavedData(dataKey);
    }
    public override void LoadFromSavedData(string dataKey)
    {
        _key = dataKey;
        _NeedWave = GDEDataManager.GetInt(_key, NeedWaveKey, _NeedWave);
        _BoxNo = GDEDataManager.GetInt(_key, BoxNoKey, _BoxNo);
        _BoxCnt = GDEDataManager.GetInt(_key, BoxCntKey, _BoxCnt);
    }
    #endregion
    public GDEInfinityRewardData ShallowClone()
    {
        GDEInfinityRewardData item = new GDEInfinityRewardData(System.Guid.NewGuid().ToString());
        item.NeedWave = NeedWave;
        item.BoxNo = BoxNo;
        item.BoxCnt = BoxCnt;
        return item;
    }
    public GDEInfinityRewardData DeepClone()
    {
        GDEInfinityRewardData item = ShallowClone();
        return item;
    }
    public void Reset_NeedWave()
    {
        GDEDataManager.ResetToDefault(_key, NeedWaveKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        dict.TryGetInt(NeedWaveKey, out _NeedWave);
    }
    public void Reset_BoxNo()
    {
        GDEDataManager.ResetToDefault(_key, BoxNoKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        dict.TryGetInt(BoxNoKey, out _BoxNo);
    }
    public void Reset_BoxCnt()
    {
        GDEDataManager.ResetToDefault(_key, BoxCntKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        dict.TryGetInt(BoxCntKey, out _BoxCnt);
    }
    public void ResetAll()
    {
        GDEDataManager.ResetToDefault(_key, NeedWaveKey);
        GDEDataManager.ResetToDefault(_key, BoxNoKey);
        GDEDataManager.ResetToDefault(_key, BoxCntKey);
        Dictionary<string, object> dict;
        GDEDataManager.Get(_key, out dict);
        LoadFromDict(_key, dict);
    }
    // Schema
    private static string NeedWaveKey = "NeedWave";
    private static string BoxNoKey = "BoxNo";
    private static string BoxCntKey = "BoxCnt";
    // The actual data storage values
    private int _NeedWave;
    private int _BoxNo;
    private int _BoxCnt;
} // GDEInfinityRewardData
} // GameDataEditor
