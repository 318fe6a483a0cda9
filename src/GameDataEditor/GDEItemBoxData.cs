/*
 * Holds one item-box record from the game data under a string key and keeps it in step with
 * GDEDataManager. Its four int properties write through to the manager whenever their value
 * changes. Its eight list fields are plain public fields, and they reach the manager only when the
 * matching Set_ method is called. LoadFromDict fills the fields from a dictionary and then
 * overlays whatever the manager stores for the key, so stored values win. SaveToDict goes the
 * other way and builds a dictionary tagged with the "ItemBox" schema. The Reset_ methods restore
 * manager defaults and reread fields, and ShallowClone copies the record under a fresh GUID key.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace GameDataEditor
{
    public class GDEItemBoxData : IGDEData
    {
        /// <summary>
        /// Registers the key with the manager under this class's schema name as soon as an instance
        /// is built, so clones are registered too before any value is set.
        /// </summary>
        public GDEItemBoxData(string key) : base(key) 
        {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }
        
        #region Var

        /// <summary>
        /// Backing field; LoadFromDict, LoadFromSavedData and Reset_Index assign it directly, which
        /// skips the manager write that the setter performs.
        /// </summary>
        private int _Index = 0;
        public int Index
        {
            get { return _Index;}
            // Writes to the manager only on an actual change, so setting Index to 3 twice produces
            // a single SetInt call.
            set
            {
                if (_Index != value)
                {
                    _Index = value;
                    GDEDataManager.SetInt(_key, IndexKey, _Index);
                }
            }
        }
        private int _ItemCnt = 0;
        public int ItemCnt
        {
            get { return _ItemCnt;}
            set
            {
                if (_ItemCnt != value)
                {
                    _ItemCnt = value;
                    GDEDataManager.SetInt(_key, ItemCntKey, _ItemCnt);
                }
            }
        }
        /// <summary>
        /// List fields have no setter logic: editing or replacing a list changes only this object
        /// until Set_GetTierList, or the matching Set_ method for the other lists, pushes it to the
        /// manager.
        /// </summary>
        public List<int> GetTierList;
        
        public List<int> ItemRank;
        
        private int _GemCnt = 0;
        public int GemCnt
        {
            get { return _GemCnt;}
            set
            {
                if (_GemCnt != value)
                {
                    _GemCnt = value;
                    GDEDataManager.SetInt(_key, GemCntKey, _GemCnt);
                }
            }
        }
        
        public List<int> GemRateRange;
        
        private int _NeedKeyCnt = 0;
        public int NeedKeyCnt
        {
            get { return _NeedKeyCnt;}
            set
            {
                if (_NeedKeyCnt != value)
                {
                    _NeedKeyCnt = value;
                    GDEDataManager.SetInt(_key, NeedKeyCntKey, _NeedKeyCnt);
                }
            }
        }
        
        public List<int> StoneCnt;
        
        public List<int> StartBoxReward;
        
        /// <summary>
        /// The float lists follow the same rule, but their Set_ methods go through SetFloatList
        /// instead of SetIntList.
        /// </summary>
        public List<float> TierRange;
        
        public List<float> RankRange;
        
        public List<float> GemRange;
        
        #endregion
        #region Set
       
       /// <summary>
       /// Each Set_ method hands the whole current list to the manager under its key. Call it after
       /// changing that list, as ShallowClone does, or the manager keeps the earlier value.
       /// </summary>
       public void Set_GetTierList()
       {
           GDEDataManager.SetIntList(_key, GetTierListKey, GetTierList);
       }
       public void Set_ItemRank()
       {
           GDEDataManager.SetIntList(_key, ItemRankKey, ItemRank);
       }
       public void Set_GemRateRange()
       {
           GDEDataManager.SetIntList(_key, GemRateRangeKey, GemRateRange);
       }
       public void Set_StoneCnt()
       {
           GDEDataManager.SetIntList(_key, StoneCntKey, StoneCnt);
       }
       public void Set_StartBoxReward()
       {
           GDEDataManager.SetIntList(_key, StartBoxRewardKey, StartBoxReward);
       }
       public void Set_TierRange()
       {
           GDEDataManager.SetFloatList(_key, TierRangeKey, TierRange);
       }
       public void Set_RankRange()
       {
           GDEDataManager.SetFloatList(_key, RankRangeKey, RankRange);
       }
       public void Set_GemRange()
       {
           GDEDataManager.SetFloatList(_key, GemRangeKey, GemRange);
       }
       

        #endregion
        #region SaveToDict

        /// <summary>
        /// Builds the dictionary from the in-memory fields, not from the manager. Each value is
        /// merged under the same key string that LoadFromDict reads, so a saved dictionary can be
        /// loaded back.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            var dict = new Dictionary<string, object>();
            dict.Add("_gdeSchema", "ItemBox");
            dict.Merge(true, Index.ToGDEDict(IndexKey));
            dict.Merge(true, ItemCnt.ToGDEDict(ItemCntKey));
            dict.Merge(true, GemCnt.ToGDEDict(GemCntKey));
            dict.Merge(true, NeedKeyCnt.ToGDEDict(NeedKeyCntKey));
            dict.Merge(true, GetTierList.ToGDEDict(GetTierListKey));
            dict.Merge(true, ItemRank.ToGDEDict(ItemRankKey));
            dict.Merge(true, GemRateRange.ToGDEDict(GemRateRangeKey));
            dict.Merge(true, StoneCnt.ToGDEDict(StoneCntKey));
            dict.Merge(true, StartBoxReward.ToGDEDict(StartBoxRewardKey));
            dict.Merge(true, TierRange.ToGDEDict(TierRangeKey));
            dict.Merge(true, RankRange.ToGDEDict(RankRangeKey));
            dict.Merge(true, GemRange.ToGDEDict(GemRangeKey));
            

            return dict;
        }
        #endregion
        /// <summary>
        /// No-op: every field of this record is a number or a list of numbers.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {

        }
        /// <summary>
        /// Loads in two stages: values from the given dictionary first, then LoadFromSavedData,
        /// which passes each current field to the manager's getters as the default. A value the
        /// manager holds for dataKey therefore overrides the dictionary, while a field the manager
        /// lacks keeps the dictionary's value. With a null dictionary only the manager stage runs,
        /// using the fields' existing values as defaults.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            dict.TryGetInt(IndexKey, out _Index);
            dict.TryGetInt(ItemCntKey, out _ItemCnt);
            dict.TryGetIntList(GetTierListKey, out GetTierList);
            dict.TryGetIntList(ItemRankKey, out ItemRank);
            dict.TryGetInt(GemCntKey, out _GemCnt);
            dict.TryGetIntList(GemRateRangeKey, out GemRateRange);
            dict.TryGetInt(NeedKeyCntKey, out _NeedKeyCnt);
            dict.TryGetIntList(StoneCntKey, out StoneCnt);
            dict.TryGetIntList(StartBoxRewardKey, out StartBoxReward);
            dict.TryGetFloatList(TierRangeKey, out TierRange);
            dict.TryGetFloatList(RankRangeKey, out RankRange);
            dict.TryGetFloatList(GemRangeKey, out GemRange);
            

            LoadFromSavedData(dataKey);
        }
        /// <summary>
        /// Reads each field from the manager under dataKey, with the current field value as the
        /// fallback. Private fields are assigned directly, so loading triggers no SetInt
        /// write-back.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _Index = GDEDataManager.GetInt(_key, IndexKey, _Index);
            _ItemCnt = GDEDataManager.GetInt(_key, ItemCntKey, _ItemCnt);
            GetTierList = GDEDataManager.GetIntList(_key, GetTierListKey, GetTierList);
            ItemRank = GDEDataManager.GetIntList(_key, ItemRankKey, ItemRank);
            _GemCnt = GDEDataManager.GetInt(_key, GemCntKey, _GemCnt);
            GemRateRange = GDEDataManager.GetIntList(_key, GemRateRangeKey, GemRateRange);
            _NeedKeyCnt = GDEDataManager.GetInt(_key, NeedKeyCntKey, _NeedKeyCnt);
            StoneCnt = GDEDataManager.GetIntList(_key, StoneCntKey, StoneCnt);
            StartBoxReward = GDEDataManager.GetIntList(_key, StartBoxRewardKey, StartBoxReward);
            TierRange = GDEDataManager.GetFloatList(_key, TierRangeKey, TierRange);
            RankRange = GDEDataManager.GetFloatList(_key, RankRangeKey, RankRange);
            GemRange = GDEDataManager.GetFloatList(_key, GemRangeKey, GemRange);
            

        }
        /// <summary>
        /// Creates a record under a random GUID key and copies every value into it. Scalars go
        /// through the property setters, which persist them, and each list is copied into a new
        /// List before its Set_ call, so edits to the clone's lists leave this object's lists
        /// alone. Every list must be non-null here, since the List copy constructor throws on null.
        /// </summary>
        public GDEItemBoxData ShallowClone()
        {
            string key = Guid.NewGuid().ToString();
            var temp = new GDEItemBoxData(key);
            // The new clone's int fields start at 0, so a source value of 0 makes the setter skip
            // SetInt, and nothing is written for that field under the new key.
            temp.Index = Index;
            temp.ItemCnt = ItemCnt;
            temp.GetTierList = new List<int>(GetTierList);
            temp.Set_GetTierList();
            temp.ItemRank = new List<int>(ItemRank);
            temp.Set_ItemRank();
            temp.GemCnt = GemCnt;
            temp.GemRateRange = new List<int>(GemRateRange);
            temp.Set_GemRateRange();
            temp.NeedKeyCnt = NeedKeyCnt;
            temp.StoneCnt = new List<int>(StoneCnt);
            temp.Set_StoneCnt();
            temp.StartBoxReward = new List<int>(StartBoxReward);
            temp.Set_StartBoxReward();
            temp.TierRange = new List<float>(TierRange);
            temp.Set_TierRange();
            temp.RankRange = new List<float>(RankRange);
            temp.Set_RankRange();
            temp.GemRange = new List<float>(GemRange);
            temp.Set_GemRange();


            return temp;
        }

        /// <summary>
        /// Returns exactly what ShallowClone returns; that method already gives the clone its own
        /// copy of each list, and the list elements are value types.
        /// </summary>
        public GDEItemBoxData DeepClone()
        {
            var clone = ShallowClone();

            return clone;
               
        }
        #region ResetVar

        /// <summary>
        /// Each Reset_ method asks the manager to restore one key's default for this record. It
        /// then fetches the record's dictionary from the manager and rereads only that field,
        /// bypassing the setter so nothing is written back.
        /// </summary>
        public void Reset_Index()
        {
            GDEDataManager.ResetToDefault(_key, IndexKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetInt(IndexKey, out _Index);
        }
        public void Reset_ItemCnt()
        {
            GDEDataManager.ResetToDefault(_key, ItemCntKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetInt(ItemCntKey, out _ItemCnt);
        }
        public void Reset_GetTierList()
        {
            GDEDataManager.ResetToDefault(_key, GetTierListKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetIntList(GetTierListKey, out GetTierList);
        }
        public void Reset_ItemRank()
        {
            GDEDataManager.ResetToDefault(_key, ItemRankKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetIntList(ItemRankKey, out ItemRank);
        }
        public void Reset_GemCnt()
        {
            GDEDataManager.ResetToDefault(_key, GemCntKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetInt(GemCntKey, out _GemCnt);
        }
        public void Reset_GemRateRange()
        {
            GDEDataManager.ResetToDefault(_key, GemRateRangeKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetIntList(GemRateRangeKey, out GemRateRange);
        }
        public void Reset_NeedKeyCnt()
        {
            GDEDataManager.ResetToDefault(_key, NeedKeyCntKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetInt(NeedKeyCntKey, out _NeedKeyCnt);
        }
        public void Reset_StoneCnt()
        {
            GDEDataManager.ResetToDefault(_key, StoneCntKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetIntList(StoneCntKey, out StoneCnt);
        }
        public void Reset_StartBoxReward()
        {
            GDEDataManager.ResetToDefault(_key, StartBoxRewardKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetIntList(StartBoxRewardKey, out StartBoxReward);
        }
        public void Reset_TierRange()
        {
            GDEDataManager.ResetToDefault(_key, TierRangeKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetFloatList(TierRangeKey, out TierRange);
        }
        public void Reset_RankRange()
        {
            GDEDataManager.ResetToDefault(_key, RankRangeKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetFloatList(RankRangeKey, out RankRange);
        }
        public void Reset_GemRange()
        {
            GDEDataManager.ResetToDefault(_key, GemRangeKey);
            GDEDataManager.Get(_key, out var dict);
            dict.TryGetFloatList(GemRangeKey, out GemRange);
        }
        

        /// <summary>
        /// Resets all twelve keys from the Keys region, then reloads every field through
        /// LoadFromDict. The manager's dictionary is read first and saved values are overlaid,
        /// exactly as in a normal load.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, IndexKey);
            GDEDataManager.ResetToDefault(_key, ItemCntKey);
            GDEDataManager.ResetToDefault(_key, GetTierListKey);
            GDEDataManager.ResetToDefault(_key, TierRangeKey);
            GDEDataManager.ResetToDefault(_key, ItemRankKey);
            GDEDataManager.ResetToDefault(_key, RankRangeKey);
            GDEDataManager.ResetToDefault(_key, GemCntKey);
            GDEDataManager.ResetToDefault(_key, GemRateRangeKey);
            GDEDataManager.ResetToDefault(_key, GemRangeKey);
            GDEDataManager.ResetToDefault(_key, NeedKeyCntKey);
            GDEDataManager.ResetToDefault(_key, StoneCntKey);
            GDEDataManager.ResetToDefault(_key, StartBoxRewardKey);
            
            GDEDataManager.Get(_key, out var dict);
            LoadFromDict(_key, dict);
        }
    #endregion
        #region Keys

        /// <summary>
        /// Field-name strings that serve as keys both in dictionaries and in the manager.
        /// SaveToDict, LoadFromDict, the setters and the Reset_ methods all share them, so renaming
        /// one changes where that value is stored and read.
        /// </summary>
        private static string IndexKey = "Index";
        private static string ItemCntKey = "ItemCnt";
        private static string GemCntKey = "GemCnt";
        private static string NeedKeyCntKey = "NeedKeyCnt";
        private static string GetTierListKey = "GetTierList";
        private static string ItemRankKey = "ItemRank";
        private static string GemRateRangeKey = "GemRateRange";
        private static string StoneCntKey = "StoneCnt";
        private static string StartBoxRewardKey = "StartBoxReward";
        private static string TierRangeKey = "TierRange";
        private static string RankRangeKey = "RankRange";
        private static string GemRangeKey = "GemRange";

        #endregion
    }
}
