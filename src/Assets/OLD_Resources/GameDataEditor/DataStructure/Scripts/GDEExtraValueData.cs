/*
 * Holds one record of 31 named settings (16 ints, 11 floats, one string and three int lists) and
 * keeps each of them in step with GDEDataManager under this record's key. Scalar values go out
 * through their property setters, while the three list fields are plain public fields that only
 * reach the manager when their Set_ method is called. LoadFromDict copies a dictionary straight
 * into the backing fields and then lets LoadFromSavedData overlay whatever the manager returns,
 * and SaveToDict builds the reverse dictionary tagged with the schema name. Reset methods call
 * ResetToDefault on the manager and then reread the affected fields, and ShallowClone registers a
 * copy under a new GUID key.
 */
using System;
using System.Collections.Generic;
 
namespace GameDataEditor
{
    /// <summary>
    /// One instance stands for one data item, named by the inherited _key; every manager call in
    /// this class passes that key together with one of the static field-name keys declared at the
    /// bottom.
    /// </summary>
    public class GDEExtraValueData : IGDEData
    {
        /// <summary>
        /// The base constructor runs first, then the item is announced to GDEDataManager under its
        /// schema name and the given key. Fields start at 0, 0f or null here; nothing is loaded
        /// until LoadFromDict or LoadFromSavedData is called.
        /// </summary>
        public GDEExtraValueData(string key) : base(key)
        {
            // ShallowClone relies on this call, because it builds every copy through this
            // constructor with a fresh GUID key.
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }
 
        #region Data 
        /// <summary>
        /// Each scalar setting follows the same pattern: a private backing field that the load and
        /// reset methods write directly, and a public property whose setter also forwards the new
        /// value to the manager.
        /// </summary>
        private int _IFPlusIdx;
        public int IFPlusIdx
        {
            get 
            {
                return _IFPlusIdx;
            }
            set 
            {
                // The comparison keeps unchanged assignments from reaching the manager; assigning
                // 3 when the field already holds 3 does nothing, while assigning 4 stores 4 and
                // forwards it.
                if (_IFPlusIdx != value)
                {
 	                _IFPlusIdx = value;
                    // The field is updated before the call, so the value forwarded is the one just
                    // assigned, stored under this item's key and the field-name key.
                    GDEDataManager.SetInt(_key, IFPlusIdxKey, _IFPlusIdx);
                }
            }
        }
        private int _MonGroupStart;
        public int MonGroupStart
        {
            get 
            {
                return _MonGroupStart;
            }
            set 
            {
                if (_MonGroupStart != value)
                {
 	                _MonGroupStart = value;
                    GDEDataManager.SetInt(_key, MonGroupStartKey, _MonGroupStart);
                }
            }
        }
        private int _MonGroupMax;
        public int MonGroupMax
        {
            get 
            {
                return _MonGroupMax;
            }
            set 
            {
                if (_MonGroupMax != value)
                {
 	                _MonGroupMax = value;
                    GDEDataManager.SetInt(_key, MonGroupMaxKey, _MonGroupMax);
                }
            }
        }
        private int _MonLvFreeSet;
        public int MonLvFreeSet
        {
            get 
            {
                return _MonLvFreeSet;
            }
            set 
            {
                if (_MonLvFreeSet != value)
                {
 	                _MonLvFreeSet = value;
                    GDEDataManager.SetInt(_key, MonLvFreeSetKey, _MonLvFreeSet);
                }
            }
        }
        private int _BossIdNum;
        public int BossIdNum
        {
            get 
            {
                return _BossIdNum;
            }
            set 
            {
                if (_BossIdNum != value)
                {
 	                _BossIdNum = value;
                    GDEDataManager.SetInt(_key, BossIdNumKey, _BossIdNum);
                }
            }
        }
        private int _ReturnWave;
        public int ReturnWave
        {
            get 
            {
                return _ReturnWave;
            }
            set 
            {
                if (_ReturnWave != value)
                {
 	                _ReturnWave = value;
                    GDEDataManager.SetInt(_key, ReturnWaveKey, _ReturnWave);
                }
            }
        }
        private int _WorkerTime;
        public int WorkerTime
        {
            get 
            {
                return _WorkerTime;
            }
            set 
            {
                if (_WorkerTime != value)
                {
 	                _WorkerTime = value;
                    GDEDataManager.SetInt(_key, WorkerTimeKey, _WorkerTime);
                }
            }
        }
        private int _WorkerGetCnt;
        public int WorkerGetCnt
        {
            get 
            {
                return _WorkerGetCnt;
            }
            set 
            {
                if (_WorkerGetCnt != value)
                {
 	                _WorkerGetCnt = value;
                    GDEDataManager.SetInt(_key, WorkerGetCntKey, _WorkerGetCnt);
                }
            }
        }
        private int _StorageCnt;
        public int StorageCnt
        {
            get 
            {
                return _StorageCnt;
            }
            set 
            {
                if (_StorageCnt != value)
                {
 	                _StorageCnt = value;
                    GDEDataManager.SetInt(_key, StorageCntKey, _StorageCnt);
                }
            }
        }
        private int _ShopActive;
        public int ShopActive
        {
            get 
            {
                return _ShopActive;
            }
            set 
            {
                if (_ShopActive != value)
                {
 	                _ShopActive = value;
                    GDEDataManager.SetInt(_key, ShopActiveKey, _ShopActive);
                }
            }
        }
        private int _TalResetStone;
        public int TalResetStone
        {
            get 
            {
                return _TalResetStone;
            }
            set 
            {
                if (_TalResetStone != value)
                {
 	                _TalResetStone = value;
                    GDEDataManager.SetInt(_key, TalResetStoneKey, _TalResetStone);
                }
            }
        }
        private int _AutoWave;
        public int AutoWave
        {
            get 
            {
                return _AutoWave;
            }
            set 
            {
                if (_AutoWave != value)
                {
 	                _AutoWave = value;
                    GDEDataManager.SetInt(_key, AutoWaveKey, _AutoWave);
                }
            }
        }
        private int _ShopOpenWave;
        public int ShopOpenWave
        {
            get 
            {
                return _ShopOpenWave;
            }
            set 
            {
                if (_ShopOpenWave != value)
                {
 	                _ShopOpenWave = value;
                    GDEDataManager.SetInt(_key, ShopOpenWaveKey, _ShopOpenWave);
                }
            }
        }
        private int _ItemOpenWave;
        public int ItemOpenWave
        {
            get 
            {
                return _ItemOpenWave;
            }
            set 
            {
                if (_ItemOpenWave != value)
                {
 	                _ItemOpenWave = value;
                    GDEDataManager.SetInt(_key, ItemOpenWaveKey, _ItemOpenWave);
                }
            }
        }
        private int _AutoSkillGold;
        public int AutoSkillGold
        {
            get 
            {
                return _AutoSkillGold;
            }
            set 
            {
                if (_AutoSkillGold != value)
                {
 	                _AutoSkillGold = value;
                    GDEDataManager.SetInt(_key, AutoSkillGoldKey, _AutoSkillGold);
                }
            }
        }
        private int _StoneUpWave;
        public int StoneUpWave
        {
            get 
            {
                return _StoneUpWave;
            }
            set 
            {
                if (_StoneUpWave != value)
                {
 	                _StoneUpWave = value;
                    GDEDataManager.SetInt(_key, StoneUpWaveKey, _StoneUpWave);
                }
            }
        }
        /// <summary>
        /// The float settings behave like the ints, except that they forward through SetFloat and
        /// read back through GetFloat and TryGetFloat.
        /// </summary>
        private float _IFSpawnDelay;
        public float IFSpawnDelay
        {
            get 
            {
                return _IFSpawnDelay;
            }
            set 
            {
                // This is an exact float comparison, so 0.1f and 0.1000001f count as different and
                // the second assignment is forwarded.
                if (_IFSpawnDelay != value)
                {
 	                _IFSpawnDelay = value;
                    GDEDataManager.SetFloat(_key, IFSpawnDelayKey, _IFSpawnDelay);
                }
            }
        }
        private float _MonGroupBasic;
        public float MonGroupBasic
        {
            get 
            {
                return _MonGroupBasic;
            }
            set 
            {
                if (_MonGroupBasic != value)
                {
 	                _MonGroupBasic = value;
                    GDEDataManager.SetFloat(_key, MonGroupBasicKey, _MonGroupBasic);
                }
            }
        }
        private float _MonLvRate;
        public float MonLvRate
        {
            get 
            {
                return _MonLvRate;
            }
            set 
            {
                if (_MonLvRate != value)
                {
 	                _MonLvRate = value;
                    GDEDataManager.SetFloat(_key, MonLvRateKey, _MonLvRate);
                }
            }
        }
        private float _WaveSpawnDelay;
        public float WaveSpawnDelay
        {
            get 
            {
                return _WaveSpawnDelay;
            }
            set 
            {
                if (_WaveSpawnDelay != value)
                {
 	                _WaveSpawnDelay = value;
                    GDEDataManager.SetFloat(_key, WaveSpawnDelayKey, _WaveSpawnDelay);
                }
            }
        }
        private float _WpRateTime;
        public float WpRateTime
        {
            get 
            {
                return _WpRateTime;
            }
            set 
            {
                if (_WpRateTime != value)
                {
 	                _WpRateTime = value;
                    GDEDataManager.SetFloat(_key, WpRateTimeKey, _WpRateTime);
                }
            }
        }
        private float _MonEnhanceAtkVal;
        public float MonEnhanceAtkVal
        {
            get 
            {
                return _MonEnhanceAtkVal;
            }
            set 
            {
                if (_MonEnhanceAtkVal != value)
                {
 	                _MonEnhanceAtkVal = value;
                    GDEDataManager.SetFloat(_key, MonEnhanceAtkValKey, _MonEnhanceAtkVal);
                }
            }
        }
        private float _MonEnhanceHpVal;
        public float MonEnhanceHpVal
        {
            get 
            {
                return _MonEnhanceHpVal;
            }
            set 
            {
                if (_MonEnhanceHpVal != value)
                {
 	                _MonEnhanceHpVal = value;
                    GDEDataManager.SetFloat(_key, MonEnhanceHpValKey, _MonEnhanceHpVal);
                }
            }
        }
        private float _UnitEnhanceVal;
        public float UnitEnhanceVal
        {
            get 
            {
                return _UnitEnhanceVal;
            }
            set 
            {
                if (_UnitEnhanceVal != value)
                {
 	                _UnitEnhanceVal = value;
                    GDEDataManager.SetFloat(_key, UnitEnhanceValKey, _UnitEnhanceVal);
                }
            }
        }
        private float _MinionEnhanceVal;
        public float MinionEnhanceVal
        {
            get 
            {
                return _MinionEnhanceVal;
            }
            set 
            {
                if (_MinionEnhanceVal != value)
                {
 	                _MinionEnhanceVal = value;
                    GDEDataManager.SetFloat(_key, MinionEnhanceValKey, _MinionEnhanceVal);
                }
            }
        }
        private float _GateEnhanceVal;
        public float GateEnhanceVal
        {
            get 
            {
                return _GateEnhanceVal;
            }
            set 
            {
                if (_GateEnhanceVal != value)
                {
 	                _GateEnhanceVal = value;
                    GDEDataManager.SetFloat(_key, GateEnhanceValKey, _GateEnhanceVal);
                }
            }
        }
        private float _WorkerGoldVal;
        public float WorkerGoldVal
        {
            get 
            {
                return _WorkerGoldVal;
            }
            set 
            {
                if (_WorkerGoldVal != value)
                {
 	                _WorkerGoldVal = value;
                    GDEDataManager.SetFloat(_key, WorkerGoldValKey, _WorkerGoldVal);
                }
            }
        }
        /// <summary>
        /// The only string setting. The string inequality operator compares contents, so assigning
        /// an equal string held in a different instance is not forwarded, and null to null is
        /// skipped as well.
        /// </summary>
        private string _LangCode;
        public string LangCode
        {
            get 
            {
                return _LangCode;
            }
            set 
            {
                // Going from null to a non-null string, or the other way, counts as a change and
                // is forwarded through SetString.
                if (_LangCode != value)
                {
 	                _LangCode = value;
                    GDEDataManager.SetString(_key, LangCodeKey, _LangCode);
                }
            }
        }
        /// <summary>
        /// The list settings are public fields without setters, so Add, Remove or replacing the
        /// list never reaches the manager by itself; callers must call the matching Set_ method
        /// after changing one.
        /// </summary>
        public List<int> TalExpRange;
        /// <summary>
        /// Sends the list instance currently held in TalExpRange under its key; call it after each
        /// edit whose result should be stored.
        /// </summary>
        public void Set_TalExpRange()
        {
            GDEDataManager.SetIntList(_key, TalExpRangeKey, TalExpRange);
        }
        /// <summary>
        /// Same contract as TalExpRange: edit the list, then call Set_SkinAdsMax.
        /// </summary>
        public List<int> SkinAdsMax;
        public void Set_SkinAdsMax()
        {
            GDEDataManager.SetIntList(_key, SkinAdsMaxKey, SkinAdsMax);
        }
        /// <summary>
        /// Same contract as TalExpRange: edit the list, then call Set_CheckWave.
        /// </summary>
        public List<int> CheckWave;
        public void Set_CheckWave()
        {
            GDEDataManager.SetIntList(_key, CheckWaveKey, CheckWave);
        }
        #endregion
 
        #region Save/Load
        /// <summary>
        /// Builds a fresh dictionary from the current in-memory values, using the same field-name
        /// keys that LoadFromDict reads, so its output can be fed back into LoadFromDict.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            // The schema tag is added before any field, and its key does not clash with any of the
            // 31 field-name keys.
            dict.Add("_gdeSchema", "ExtraValue");
            // Each value is turned into a small dictionary keyed by its field name and merged into
            // the result; the getters return the backing fields, so this reflects memory and not a
            // fresh read from the manager.
            dict.Merge(true, IFPlusIdx.ToGDEDict(IFPlusIdxKey));
            dict.Merge(true, MonGroupStart.ToGDEDict(MonGroupStartKey));
            dict.Merge(true, MonGroupMax.ToGDEDict(MonGroupMaxKey));
            dict.Merge(true, MonLvFreeSet.ToGDEDict(MonLvFreeSetKey));
            dict.Merge(true, BossIdNum.ToGDEDict(BossIdNumKey));
            dict.Merge(true, ReturnWave.ToGDEDict(ReturnWaveKey));
            dict.Merge(true, WorkerTime.ToGDEDict(WorkerTimeKey));
            dict.Merge(true, WorkerGetCnt.ToGDEDict(WorkerGetCntKey));
            dict.Merge(true, StorageCnt.ToGDEDict(StorageCntKey));
            dict.Merge(true, ShopActive.ToGDEDict(ShopActiveKey));
            dict.Merge(true, TalResetStone.ToGDEDict(TalResetStoneKey));
            dict.Merge(true, AutoWave.ToGDEDict(AutoWaveKey));
            dict.Merge(true, ShopOpenWave.ToGDEDict(ShopOpenWaveKey));
            dict.Merge(true, ItemOpenWave.ToGDEDict(ItemOpenWaveKey));
            dict.Merge(true, AutoSkillGold.ToGDEDict(AutoSkillGoldKey));
            dict.Merge(true, StoneUpWave.ToGDEDict(StoneUpWaveKey));
            dict.Merge(true, IFSpawnDelay.ToGDEDict(IFSpawnDelayKey));
            dict.Merge(true, MonGroupBasic.ToGDEDict(MonGroupBasicKey));
            dict.Merge(true, MonLvRate.ToGDEDict(MonLvRateKey));
            dict.Merge(true, WaveSpawnDelay.ToGDEDict(WaveSpawnDelayKey));
            dict.Merge(true, WpRateTime.ToGDEDict(WpRateTimeKey));
            dict.Merge(true, MonEnhanceAtkVal.ToGDEDict(MonEnhanceAtkValKey));
            dict.Merge(true, MonEnhanceHpVal.ToGDEDict(MonEnhanceHpValKey));
            dict.Merge(true, UnitEnhanceVal.ToGDEDict(UnitEnhanceValKey));
            dict.Merge(true, MinionEnhanceVal.ToGDEDict(MinionEnhanceValKey));
            dict.Merge(true, GateEnhanceVal.ToGDEDict(GateEnhanceValKey));
            dict.Merge(true, WorkerGoldVal.ToGDEDict(WorkerGoldValKey));
            // LangCode may be null here if it was never loaded or set; it is passed to ToGDEDict
            // as it stands.
            dict.Merge(true, LangCode.ToGDEDict(LangCodeKey));
            // The three lists are passed as the current field references, so edits not yet sent
            // with Set_ still appear in the saved dictionary.
            dict.Merge(true, TalExpRange.ToGDEDict(TalExpRangeKey));
            dict.Merge(true, SkinAdsMax.ToGDEDict(SkinAdsMaxKey));
            dict.Merge(true, CheckWave.ToGDEDict(CheckWaveKey));
            // The caller owns the returned dictionary; each call allocates a new one.
            return dict;
        }
 
        /// <summary>
        /// The body is empty, so a call with either flag value has no effect on this item.
        /// </summary>
        public override void UpdateCustomItems (bool rebuildKeyList)
        {
        }
 
        /// <summary>
        /// Two-stage load: values from the dictionary go in first, then LoadFromSavedData runs so
        /// that what the manager returns for this key can replace them.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            // The key is set before anything else because LoadFromSavedData and every later
            // setter, Set_ or Reset_ call use _key.
            _key = dataKey;
            // With no dictionary, only the manager is consulted, and each field's current
            // in-memory value becomes the fallback passed to it.
            if (dict == null)
            {
                // The early return skips the TryGet block, which would otherwise be called on a
                // null dictionary.
                LoadFromSavedData(dataKey);
                return;
            }
 
            // Values are written to the backing fields and not through the properties, so loading
            // does not forward anything back to the manager. Since these are out parameters, each
            // field is assigned by the TryGet call even when its key is missing.
            dict.TryGetInt(IFPlusIdxKey, out _IFPlusIdx);
            dict.TryGetInt(MonGroupStartKey, out _MonGroupStart);
            dict.TryGetInt(MonGroupMaxKey, out _MonGroupMax);
            dict.TryGetInt(MonLvFreeSetKey, out _MonLvFreeSet);
            dict.TryGetInt(BossIdNumKey, out _BossIdNum);
            dict.TryGetInt(ReturnWaveKey, out _ReturnWave);
            dict.TryGetInt(WorkerTimeKey, out _WorkerTime);
            dict.TryGetInt(WorkerGetCntKey, out _WorkerGetCnt);
            dict.TryGetInt(StorageCntKey, out _StorageCnt);
            dict.TryGetInt(ShopActiveKey, out _ShopActive);
            dict.TryGetInt(TalResetStoneKey, out _TalResetStone);
            dict.TryGetInt(AutoWaveKey, out _AutoWave);
            dict.TryGetInt(ShopOpenWaveKey, out _ShopOpenWave);
            dict.TryGetInt(ItemOpenWaveKey, out _ItemOpenWave);
            dict.TryGetInt(AutoSkillGoldKey, out _AutoSkillGold);
            dict.TryGetInt(StoneUpWaveKey, out _StoneUpWave);
            // Float settings are read with TryGetFloat; a key whose value is not read as a float
            // leaves the field with whatever TryGetFloat assigns on failure.
            dict.TryGetFloat(IFSpawnDelayKey, out _IFSpawnDelay);
            dict.TryGetFloat(MonGroupBasicKey, out _MonGroupBasic);
            dict.TryGetFloat(MonLvRateKey, out _MonLvRate);
            dict.TryGetFloat(WaveSpawnDelayKey, out _WaveSpawnDelay);
            dict.TryGetFloat(WpRateTimeKey, out _WpRateTime);
            dict.TryGetFloat(MonEnhanceAtkValKey, out _MonEnhanceAtkVal);
            dict.TryGetFloat(MonEnhanceHpValKey, out _MonEnhanceHpVal);
            dict.TryGetFloat(UnitEnhanceValKey, out _UnitEnhanceVal);
            dict.TryGetFloat(MinionEnhanceValKey, out _MinionEnhanceVal);
            dict.TryGetFloat(GateEnhanceValKey, out _GateEnhanceVal);
            dict.TryGetFloat(WorkerGoldValKey, out _WorkerGoldVal);
            // LangCode may end up null if the dictionary has no usable value for its key.
            dict.TryGetString(LangCodeKey, out _LangCode);
            // The lists are replaced by reference with whatever TryGetIntList hands back, so any
            // list a caller held before this call is no longer the one stored in the field.
            dict.TryGetIntList(TalExpRangeKey, out TalExpRange);
            dict.TryGetIntList(SkinAdsMaxKey, out SkinAdsMax);
            dict.TryGetIntList(CheckWaveKey, out CheckWave);
            // Runs after the dictionary pass on purpose: each value just read becomes the third
            // argument to the manager's getters. If the dictionary gave MonGroupMax 5, GetInt
            // receives 5 and its return value is what finally stays in the field.
            LoadFromSavedData(dataKey);
        }
 
        /// <summary>
        /// Refreshes every field from GDEDataManager, passing each field's current value as the
        /// third argument so that the manager's result always replaces the field.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            // Setting _key again lets this method be called directly, without LoadFromDict.
            _key = dataKey;
            // Assigning the backing field directly means the refreshed value is not sent back
            // through SetInt.
            _IFPlusIdx = GDEDataManager.GetInt(_key, IFPlusIdxKey, _IFPlusIdx);
            _MonGroupStart = GDEDataManager.GetInt(_key, MonGroupStartKey, _MonGroupStart);
            _MonGroupMax = GDEDataManager.GetInt(_key, MonGroupMaxKey, _MonGroupMax);
            _MonLvFreeSet = GDEDataManager.GetInt(_key, MonLvFreeSetKey, _MonLvFreeSet);
            _BossIdNum = GDEDataManager.GetInt(_key, BossIdNumKey, _BossIdNum);
            _ReturnWave = GDEDataManager.GetInt(_key, ReturnWaveKey, _ReturnWave);
            _WorkerTime = GDEDataManager.GetInt(_key, WorkerTimeKey, _WorkerTime);
            _WorkerGetCnt = GDEDataManager.GetInt(_key, WorkerGetCntKey, _WorkerGetCnt);
            _StorageCnt = GDEDataManager.GetInt(_key, StorageCntKey, _StorageCnt);
            _ShopActive = GDEDataManager.GetInt(_key, ShopActiveKey, _ShopActive);
            _TalResetStone = GDEDataManager.GetInt(_key, TalResetStoneKey, _TalResetStone);
            _AutoWave = GDEDataManager.GetInt(_key, AutoWaveKey, _AutoWave);
            _ShopOpenWave = GDEDataManager.GetInt(_key, ShopOpenWaveKey, _ShopOpenWave);
            _ItemOpenWave = GDEDataManager.GetInt(_key, ItemOpenWaveKey, _ItemOpenWave);
            _AutoSkillGold = GDEDataManager.GetInt(_key, AutoSkillGoldKey, _AutoSkillGold);
            _StoneUpWave = GDEDataManager.GetInt(_key, StoneUpWaveKey, _StoneUpWave);
            _IFSpawnDelay = GDEDataManager.GetFloat(_key, IFSpawnDelayKey, _IFSpawnDelay);
            _MonGroupBasic = GDEDataManager.GetFloat(_key, MonGroupBasicKey, _MonGroupBasic);
            _MonLvRate = GDEDataManager.GetFloat(_key, MonLvRateKey, _MonLvRate);
            _WaveSpawnDelay = GDEDataManager.GetFloat(_key, WaveSpawnDelayKey, _WaveSpawnDelay);
            _WpRateTime = GDEDataManager.GetFloat(_key, WpRateTimeKey, _WpRateTime);
            _MonEnhanceAtkVal = GDEDataManager.GetFloat(_key, MonEnhanceAtkValKey, _MonEnhanceAtkVal);
            _MonEnhanceHpVal = GDEDataManager.GetFloat(_key, MonEnhanceHpValKey, _MonEnhanceHpVal);
            _UnitEnhanceVal = GDEDataManager.GetFloat(_key, UnitEnhanceValKey, _UnitEnhanceVal);
            _MinionEnhanceVal = GDEDataManager.GetFloat(_key, MinionEnhanceValKey, _MinionEnhanceVal);
            _GateEnhanceVal = GDEDataManager.GetFloat(_key, GateEnhanceValKey, _GateEnhanceVal);
            _WorkerGoldVal = GDEDataManager.GetFloat(_key, WorkerGoldValKey, _WorkerGoldVal);
            _LangCode = GDEDataManager.GetString(_key, LangCodeKey, _LangCode);
            // The list fields take whatever list reference GetIntList returns, so callers should
            // reread these fields after a load rather than keep older references.
            TalExpRange = GDEDataManager.GetIntList(_key, TalExpRangeKey, TalExpRange);
            SkinAdsMax = GDEDataManager.GetIntList(_key, SkinAdsMaxKey, SkinAdsMax);
            CheckWave = GDEDataManager.GetIntList(_key, CheckWaveKey, CheckWave);
        }
		#endregion

		#region Clone
		/// <summary>
		/// Builds a separate registered item holding the same values; the lists are copied into new
		/// List instances, so editing a list on the copy does not change the list on the source.
		/// </summary>
		public GDEExtraValueData ShallowClone()
        {
            // A new GUID string gives the copy its own key, so its writes land under a key
            // distinct from the source's.
            string tempKey = Guid.NewGuid().ToString();
            // Going through the constructor registers the copy with the manager before any value
            // is forwarded.
            GDEExtraValueData cloned = new GDEExtraValueData(tempKey);
            // Copying goes through the public setters, so each value is forwarded under the new
            // key. Because the copy's fields start at 0, 0f or null, equal values are skipped: a
            // source IFPlusIdx of 0 writes nothing, while 7 writes 7.
            cloned.IFPlusIdx = this.IFPlusIdx;
            cloned.MonGroupStart = this.MonGroupStart;
            cloned.MonGroupMax = this.MonGroupMax;
            cloned.MonLvFreeSet = this.MonLvFreeSet;
            cloned.BossIdNum = this.BossIdNum;
            cloned.ReturnWave = this.ReturnWave;
            cloned.WorkerTime = this.WorkerTime;
            cloned.WorkerGetCnt = this.WorkerGetCnt;
            cloned.StorageCnt = this.StorageCnt;
            cloned.ShopActive = this.ShopActive;
            cloned.TalResetStone = this.TalResetStone;
            cloned.AutoWave = this.AutoWave;
            cloned.ShopOpenWave = this.ShopOpenWave;
            cloned.ItemOpenWave = this.ItemOpenWave;
            cloned.AutoSkillGold = this.AutoSkillGold;
            cloned.StoneUpWave = this.StoneUpWave;
            cloned.IFSpawnDelay = this.IFSpawnDelay;
            cloned.MonGroupBasic = this.MonGroupBasic;
            cloned.MonLvRate = this.MonLvRate;
            cloned.WaveSpawnDelay = this.WaveSpawnDelay;
            cloned.WpRateTime = this.WpRateTime;
            cloned.MonEnhanceAtkVal = this.MonEnhanceAtkVal;
            cloned.MonEnhanceHpVal = this.MonEnhanceHpVal;
            cloned.UnitEnhanceVal = this.UnitEnhanceVal;
            cloned.MinionEnhanceVal = this.MinionEnhanceVal;
            cloned.GateEnhanceVal = this.GateEnhanceVal;
            cloned.WorkerGoldVal = this.WorkerGoldVal;
            cloned.LangCode = this.LangCode;
            // The List copy constructor takes the source list's elements, and Set_ then forwards
            // the new list, because list fields have no setter to do it.
            cloned.TalExpRange = new List<int>(this.TalExpRange);
            cloned.Set_TalExpRange();
            cloned.SkinAdsMax = new List<int>(this.SkinAdsMax);
            cloned.Set_SkinAdsMax();
            cloned.CheckWave = new List<int>(this.CheckWave);
            cloned.Set_CheckWave();
            return cloned;
        }
 
        /// <summary>
        /// Returns exactly the object ShallowClone builds. Every field is a value type, a string or
        /// one of the freshly copied lists, so no state is shared with the source.
        /// </summary>
        public GDEExtraValueData DeepClone()
        {
			// The copy carries the new GUID key and registration from ShallowClone.
			GDEExtraValueData cloned = ShallowClone();
            return cloned;
        }
		#endregion
 
        #region Reset Methods 
        /// <summary>
        /// Resets IFPlusIdx to the default value from the data framework.
        /// </summary>
        public void Reset_IFPlusIdx()
        {
        	// Each Reset_ method follows three steps: ask the manager to reset this one field
        	// under this item's key, fetch the whole dictionary for the key, then read the single
        	// field back into its backing field.
        	GDEDataManager.ResetToDefault(_key, IFPlusIdxKey);
        	// The whole item's dictionary is fetched even though only one field is read from it.
        	Dictionary<string, object> dict;
        	// The result of Get is used right after without a null check, so these methods assume
        	// the manager has a dictionary for _key.
        	GDEDataManager.Get(_key, out dict);
            // The value goes straight into the backing field, skipping the setter, so the reset
            // value is not forwarded back to the manager; only this one field changes in memory.
            dict.TryGetInt(IFPlusIdxKey, out _IFPlusIdx);
        }
        /// <summary>
        /// Resets MonGroupStart to the default value from the data framework.
        /// </summary>
        public void Reset_MonGroupStart()
        {
        	GDEDataManager.ResetToDefault(_key, MonGroupStartKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(MonGroupStartKey, out _MonGroupStart);
        }
        /// <summary>
        /// Resets MonGroupMax to the default value from the data framework.
        /// </summary>
        public void Reset_MonGroupMax()
        {
        	GDEDataManager.ResetToDefault(_key, MonGroupMaxKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(MonGroupMaxKey, out _MonGroupMax);
        }
        /// <summary>
        /// Resets MonLvFreeSet to the default value from the data framework.
        /// </summary>
        public void Reset_MonLvFreeSet()
        {
        	GDEDataManager.ResetToDefault(_key, MonLvFreeSetKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(MonLvFreeSetKey, out _MonLvFreeSet);
        }
        /// <summary>
        /// Resets BossIdNum to the default value from the data framework.
        /// </summary>
        public void Reset_BossIdNum()
        {
        	GDEDataManager.ResetToDefault(_key, BossIdNumKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(BossIdNumKey, out _BossIdNum);
        }
        /// <summary>
        /// Resets ReturnWave to the default value from the data framework.
        /// </summary>
        public void Reset_ReturnWave()
        {
        	GDEDataManager.ResetToDefault(_key, ReturnWaveKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(ReturnWaveKey, out _ReturnWave);
        }
        /// <summary>
        /// Resets WorkerTime to the default value from the data framework.
        /// </summary>
        public void Reset_WorkerTime()
        {
        	GDEDataManager.ResetToDefault(_key, WorkerTimeKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(WorkerTimeKey, out _WorkerTime);
        }
        /// <summary>
        /// Resets WorkerGetCnt to the default value from the data framework.
        /// </summary>
        public void Reset_WorkerGetCnt()
        {
        	GDEDataManager.ResetToDefault(_key, WorkerGetCntKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(WorkerGetCntKey, out _WorkerGetCnt);
        }
        /// <summary>
        /// Resets StorageCnt to the default value from the data framework.
        /// </summary>
        public void Reset_StorageCnt()
        {
        	GDEDataManager.ResetToDefault(_key, StorageCntKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(StorageCntKey, out _StorageCnt);
        }
        /// <summary>
        /// Resets ShopActive to the default value from the data framework.
        /// </summary>
        public void Reset_ShopActive()
        {
        	GDEDataManager.ResetToDefault(_key, ShopActiveKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(ShopActiveKey, out _ShopActive);
        }
        /// <summary>
        /// Resets TalResetStone to the default value from the data framework.
        /// </summary>
        public void Reset_TalResetStone()
        {
        	GDEDataManager.ResetToDefault(_key, TalResetStoneKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(TalResetStoneKey, out _TalResetStone);
        }
        /// <summary>
        /// Resets AutoWave to the default value from the data framework.
        /// </summary>
        public void Reset_AutoWave()
        {
        	GDEDataManager.ResetToDefault(_key, AutoWaveKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(AutoWaveKey, out _AutoWave);
        }
        /// <summary>
        /// Resets ShopOpenWave to the default value from the data framework.
        /// </summary>
        public void Reset_ShopOpenWave()
        {
        	GDEDataManager.ResetToDefault(_key, ShopOpenWaveKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(ShopOpenWaveKey, out _ShopOpenWave);
        }
        /// <summary>
        /// Resets ItemOpenWave to the default value from the data framework.
        /// </summary>
        public void Reset_ItemOpenWave()
        {
        	GDEDataManager.ResetToDefault(_key, ItemOpenWaveKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(ItemOpenWaveKey, out _ItemOpenWave);
        }
        /// <summary>
        /// Resets AutoSkillGold to the default value from the data framework.
        /// </summary>
        public void Reset_AutoSkillGold()
        {
        	GDEDataManager.ResetToDefault(_key, AutoSkillGoldKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(AutoSkillGoldKey, out _AutoSkillGold);
        }
        /// <summary>
        /// Resets StoneUpWave to the default value from the data framework.
        /// </summary>
        public void Reset_StoneUpWave()
        {
        	GDEDataManager.ResetToDefault(_key, StoneUpWaveKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(StoneUpWaveKey, out _StoneUpWave);
        }
        /// <summary>
        /// Resets IFSpawnDelay to the default value from the data framework.
        /// </summary>
        public void Reset_IFSpawnDelay()
        {
        	GDEDataManager.ResetToDefault(_key, IFSpawnDelayKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            // Float resets reread through TryGetFloat; otherwise they match the int resets.
            dict.TryGetFloat(IFSpawnDelayKey, out _IFSpawnDelay);
        }
        /// <summary>
        /// Resets MonGroupBasic to the default value from the data framework.
        /// </summary>
        public void Reset_MonGroupBasic()
        {
        	GDEDataManager.ResetToDefault(_key, MonGroupBasicKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(MonGroupBasicKey, out _MonGroupBasic);
        }
        /// <summary>
        /// Resets MonLvRate to the default value from the data framework.
        /// </summary>
        public void Reset_MonLvRate()
        {
        	GDEDataManager.ResetToDefault(_key, MonLvRateKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(MonLvRateKey, out _MonLvRate);
        }
        /// <summary>
        /// Resets WaveSpawnDelay to the default value from the data framework.
        /// </summary>
        public void Reset_WaveSpawnDelay()
        {
        	GDEDataManager.ResetToDefault(_key, WaveSpawnDelayKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(WaveSpawnDelayKey, out _WaveSpawnDelay);
        }
        /// <summary>
        /// Resets WpRateTime to the default value from the data framework.
        /// </summary>
        public void Reset_WpRateTime()
        {
        	GDEDataManager.ResetToDefault(_key, WpRateTimeKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(WpRateTimeKey, out _WpRateTime);
        }
        /// <summary>
        /// Resets MonEnhanceAtkVal to the default value from the data framework.
        /// </summary>
        public void Reset_MonEnhanceAtkVal()
        {
        	GDEDataManager.ResetToDefault(_key, MonEnhanceAtkValKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(MonEnhanceAtkValKey, out _MonEnhanceAtkVal);
        }
        /// <summary>
        /// Resets MonEnhanceHpVal to the default value from the data framework.
        /// </summary>
        public void Reset_MonEnhanceHpVal()
        {
        	GDEDataManager.ResetToDefault(_key, MonEnhanceHpValKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(MonEnhanceHpValKey, out _MonEnhanceHpVal);
        }
        /// <summary>
        /// Resets UnitEnhanceVal to the default value from the data framework.
        /// </summary>
        public void Reset_UnitEnhanceVal()
        {
        	GDEDataManager.ResetToDefault(_key, UnitEnhanceValKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(UnitEnhanceValKey, out _UnitEnhanceVal);
        }
        /// <summary>
        /// Resets MinionEnhanceVal to the default value from the data framework.
        /// </summary>
        public void Reset_MinionEnhanceVal()
        {
        	GDEDataManager.ResetToDefault(_key, MinionEnhanceValKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(MinionEnhanceValKey, out _MinionEnhanceVal);
        }
        /// <summary>
        /// Resets GateEnhanceVal to the default value from the data framework.
        /// </summary>
        public void Reset_GateEnhanceVal()
        {
        	GDEDataManager.ResetToDefault(_key, GateEnhanceValKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(GateEnhanceValKey, out _GateEnhanceVal);
        }
        /// <summary>
        /// Resets WorkerGoldVal to the default value from the data framework.
        /// </summary>
        public void Reset_WorkerGoldVal()
        {
        	GDEDataManager.ResetToDefault(_key, WorkerGoldValKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(WorkerGoldValKey, out _WorkerGoldVal);
        }
        /// <summary>
        /// Resets LangCode to the default value from the data framework.
        /// </summary>
        public void Reset_LangCode()
        {
        	GDEDataManager.ResetToDefault(_key, LangCodeKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            // The string reset may leave LangCode null if the fetched dictionary has no string
            // under its key.
            dict.TryGetString(LangCodeKey, out _LangCode);
        }
        /// <summary>
        /// Resets TalExpRange to the default value from the data framework.
        /// </summary>
        public void Reset_TalExpRange()
        {
        	GDEDataManager.ResetToDefault(_key, TalExpRangeKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            // After a list reset the field holds a new reference from TryGetIntList, so any
            // earlier reference to TalExpRange is no longer the stored list.
            dict.TryGetIntList(TalExpRangeKey, out TalExpRange);
        }
        /// <summary>
        /// Resets SkinAdsMax to the default value from the data framework.
        /// </summary>
        public void Reset_SkinAdsMax()
        {
        	GDEDataManager.ResetToDefault(_key, SkinAdsMaxKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetIntList(SkinAdsMaxKey, out SkinAdsMax);
        }
        /// <summary>
        /// Resets CheckWave to the default value from the data framework.
        /// </summary>
        public void Reset_CheckWave()
        {
        	GDEDataManager.ResetToDefault(_key, CheckWaveKey);
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
            dict.TryGetIntList(CheckWaveKey, out CheckWave);
        }

        /// <summary>
        /// Resets all data back to the original values.
        /// </summary>
        public void ResetAll()
        {
        	// Resets all 31 field-name keys, each named once, in an order that differs from the
        	// field declarations. A key added to this class has to be added here as well, or
        	// ResetAll leaves it untouched.
        	GDEDataManager.ResetToDefault(_key, IFSpawnDelayKey);
        	GDEDataManager.ResetToDefault(_key, IFPlusIdxKey);
        	GDEDataManager.ResetToDefault(_key, MonGroupStartKey);
        	GDEDataManager.ResetToDefault(_key, MonGroupMaxKey);
        	GDEDataManager.ResetToDefault(_key, MonGroupBasicKey);
        	GDEDataManager.ResetToDefault(_key, MonLvFreeSetKey);
        	GDEDataManager.ResetToDefault(_key, MonLvRateKey);
        	GDEDataManager.ResetToDefault(_key, WaveSpawnDelayKey);
        	GDEDataManager.ResetToDefault(_key, BossIdNumKey);
        	GDEDataManager.ResetToDefault(_key, WpRateTimeKey);
        	GDEDataManager.ResetToDefault(_key, LangCodeKey);
        	GDEDataManager.ResetToDefault(_key, MonEnhanceAtkValKey);
        	GDEDataManager.ResetToDefault(_key, MonEnhanceHpValKey);
        	GDEDataManager.ResetToDefault(_key, UnitEnhanceValKey);
        	GDEDataManager.ResetToDefault(_key, MinionEnhanceValKey);
        	GDEDataManager.ResetToDefault(_key, GateEnhanceValKey);
        	GDEDataManager.ResetToDefault(_key, ReturnWaveKey);
        	GDEDataManager.ResetToDefault(_key, WorkerTimeKey);
        	GDEDataManager.ResetToDefault(_key, WorkerGetCntKey);
        	GDEDataManager.ResetToDefault(_key, StorageCntKey);
        	GDEDataManager.ResetToDefault(_key, WorkerGoldValKey);
        	GDEDataManager.ResetToDefault(_key, ShopActiveKey);
        	GDEDataManager.ResetToDefault(_key, TalExpRangeKey);
        	GDEDataManager.ResetToDefault(_key, TalResetStoneKey);
        	GDEDataManager.ResetToDefault(_key, AutoWaveKey);
        	GDEDataManager.ResetToDefault(_key, ShopOpenWaveKey);
        	GDEDataManager.ResetToDefault(_key, ItemOpenWaveKey);
        	GDEDataManager.ResetToDefault(_key, AutoSkillGoldKey);
        	GDEDataManager.ResetToDefault(_key, StoneUpWaveKey);
        	GDEDataManager.ResetToDefault(_key, SkinAdsMaxKey);
        	GDEDataManager.ResetToDefault(_key, CheckWaveKey);
        	// The dictionary is fetched only after every reset call, so it reflects all of them at
        	// once.
        	Dictionary<string, object> dict;
        	GDEDataManager.Get(_key, out dict);
        	// LoadFromDict copies the dictionary into the fields and then runs LoadFromSavedData;
        	// if Get produced null, LoadFromDict falls back to the manager values alone.
        	LoadFromDict(_key, dict);
        }
        #endregion

		#region Keys
		/// <summary>
		/// Each key string matches its property name and is shared by the setters, SaveToDict, both
		/// load methods, the Reset_ methods and ResetAll; changing one string changes the name used
		/// on every one of those paths.
		/// </summary>
		private static string IFPlusIdxKey = "IFPlusIdx";
		private static string MonGroupStartKey = "MonGroupStart";
		private static string MonGroupMaxKey = "MonGroupMax";
		private static string MonLvFreeSetKey = "MonLvFreeSet";
		private static string BossIdNumKey = "BossIdNum";
		private static string ReturnWaveKey = "ReturnWave";
		private static string WorkerTimeKey = "WorkerTime";
		private static string WorkerGetCntKey = "WorkerGetCnt";
		private static string StorageCntKey = "StorageCnt";
		private static string ShopActiveKey = "ShopActive";
		private static string TalResetStoneKey = "TalResetStone";
		private static string AutoWaveKey = "AutoWave";
		private static string ShopOpenWaveKey = "ShopOpenWave";
		private static string ItemOpenWaveKey = "ItemOpenWave";
		private static string AutoSkillGoldKey = "AutoSkillGold";
		private static string StoneUpWaveKey = "StoneUpWave";
		private static string IFSpawnDelayKey = "IFSpawnDelay";
		private static string MonGroupBasicKey = "MonGroupBasic";
		private static string MonLvRateKey = "MonLvRate";
		private static string WaveSpawnDelayKey = "WaveSpawnDelay";
		private static string WpRateTimeKey = "WpRateTime";
		private static string MonEnhanceAtkValKey = "MonEnhanceAtkVal";
		private static string MonEnhanceHpValKey = "MonEnhanceHpVal";
		private static string UnitEnhanceValKey = "UnitEnhanceVal";
		private static string MinionEnhanceValKey = "MinionEnhanceVal";
		private static string GateEnhanceValKey = "GateEnhanceVal";
		private static string WorkerGoldValKey = "WorkerGoldVal";
		private static string LangCodeKey = "LangCode";
		private static string TalExpRangeKey = "TalExpRange";
		private static string SkinAdsMaxKey = "SkinAdsMax";
		private static string CheckWaveKey = "CheckWave";

        #endregion
    }
}
