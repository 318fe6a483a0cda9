/*
 * Holds one record of the "Test" schema as typed fields: two ints, fifteen floats and six strings,
 * plus an identifying key inherited from IGDEData. The fields are kept in step with
 * GDEDataManager, which is keyed by this record's key and a per-field name. Property setters write
 * a change straight into the manager. LoadFromDict and LoadFromSavedData fill the fields, first
 * from a supplied dictionary and then from the manager. The Reset_ methods and ResetAll ask the
 * manager to restore defaults and then re-read the fields. SaveToDict turns the in-memory fields
 * back into a tagged dictionary.
 */
namespace GameDataEditor {
    using System.Collections.Generic;
    using System;
    using GameDataEditor;
    /// <summary>
    /// Each public property is a thin wrapper over one private field and one static key string.
    /// Adding a field means touching the field list, its property, SaveToDict, LoadFromDict,
    /// LoadFromSavedData, ShallowClone, a Reset_ method, ResetAll and the key constants, or the new
    /// value will be skipped on one of those paths.
    /// </summary>
    public class GDETestData : IGDEData {
        /// <summary>
        /// The backing fields are the in-memory copy that getters return. They change through
        /// setters, the two load methods and the reset methods, and only setters push a value back
        /// to GDEDataManager.
        /// </summary>
        private int _Index;
        private int _AttackMaxCount;
        private float _Range;
        private float _RangeEnd;
        private float _AttackRange;
        private float _MoveSpeed;
        private float _AttackDelay;
        private float _AttackDelayRandom;
        private float _AttackAfterDelay;
        private float _HP;
        private float _AttackDamage;
        private float _MagicDamage;
        private float _Armor;
        private float _MagicResist;
        private float _CriticalRate;
        private float _CriticalDamage;
        private float _HPRegen;
        private string _IndexName;
        private string _Type;
        private string _UnitType;
        private string _AttackType;
        private string _Reinforce1;
        private string _Reinforce2;
        /// <summary>
        /// The key goes to the base constructor first, so SchemaName and _key are available when
        /// the item is registered. Every instance, clones included, is registered under its schema
        /// name and this key.
        /// </summary>
        public GDETestData(string key) : base(key) {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }
        public int Index {
            get { 
                return this._Index;
            }
            set { 
                // The manager is written only when the value actually differs from the field.
                // Assigning the value the field already holds, for example setting Index to 5 when
                // it is 5, issues no SetInt call.
                if (this._Index != value) {
                    this._Index = value;
                    GDEDataManager.SetInt(this._key, IndexKey, this._Index);
                }
            }
        }
        public int AttackMaxCount {
            get { 
                return this._AttackMaxCount;
            }
            set { 
                if (this._AttackMaxCount != value) {
                    this._AttackMaxCount = value;
                    GDEDataManager.SetInt(this._key, AttackMaxCountKey, this._AttackMaxCount);
                }
            }
        }
        public float Range {
            get { 
                return this._Range;
            }
            set { 
                // Float fields are compared with !=, so a NaN assignment always counts as a change
                // and is written even when the field is already NaN. Values that differ only in
                // the last bit are also written.
                if (this._Range != value) {
                    this._Range = value;
                    GDEDataManager.SetFloat(this._key, RangeKey, this._Range);
                }
            }
        }
        public float RangeEnd {
            get { 
                return this._RangeEnd;
            }
            set { 
                if (this._RangeEnd != value) {
                    this._RangeEnd = value;
                    GDEDataManager.SetFloat(this._key, RangeEndKey, this._RangeEnd);
                }
            }
        }
        public float AttackRange {
            get { 
                return this._AttackRange;
            }
            set { 
                if (this._AttackRange != value) {
                    this._AttackRange = value;
                    GDEDataManager.SetFloat(this._key, AttackRangeKey, this._AttackRange);
                }
            }
        }
        public float MoveSpeed {
            get { 
                return this._MoveSpeed;
            }
            set { 
                if (this._MoveSpeed != value) {
                    this._MoveSpeed = value;
                    GDEDataManager.SetFloat(this._key, MoveSpeedKey, this._MoveSpeed);
                }
            }
        }
        public float AttackDelay {
            get { 
                return this._AttackDelay;
            }
            set { 
                if (this._AttackDelay != value) {
                    this._AttackDelay = value;
                    GDEDataManager.SetFloat(this._key, AttackDelayKey, this._AttackDelay);
                }
            }
        }
        public float AttackDelayRandom {
            get { 
                return this._AttackDelayRandom;
            }
            set { 
                if (this._AttackDelayRandom != value) {
                    this._AttackDelayRandom = value;
                    GDEDataManager.SetFloat(this._key, AttackDelayRandomKey, this._AttackDelayRandom);
                }
            }
        }
        public float AttackAfterDelay {
            get { 
                return this._AttackAfterDelay;
            }
            set { 
                if (this._AttackAfterDelay != value) {
                    this._AttackAfterDelay = value;
                    GDEDataManager.SetFloat(this._key, AttackAfterDelayKey, this._AttackAfterDelay);
                }
            }
        }
        public float HP {
            get { 
                return this._HP;
            }
            set { 
                if (this._HP != value) {
                    this._HP = value;
                    GDEDataManager.SetFloat(this._key, HPKey, this._HP);
                }
            }
        }
        public float AttackDamage {
            get { 
                return this._AttackDamage;
            }
            set { 
                if (this._AttackDamage != value) {
                    this._AttackDamage = value;
                    GDEDataManager.SetFloat(this._key, AttackDamageKey, this._AttackDamage);
                }
            }
        }
        public float MagicDamage {
            get { 
                return this._MagicDamage;
            }
            set { 
                if (this._MagicDamage != value) {
                    this._MagicDamage = value;
                    GDEDataManager.SetFloat(this._key, MagicDamageKey, this._MagicDamage);
                }
            }
        }
        public float Armor {
            get { 
                return this._Armor;
            }
            set { 
                if (this._Armor != value) {
                    this._Armor = value;
                    GDEDataManager.SetFloat(this._key, ArmorKey, this._Armor);
                }
            }
        }
        public float MagicResist {
            get { 
                return this._MagicResist;
            }
            set { 
                if (this._MagicResist != value) {
                    this._MagicResist = value;
                    GDEDataManager.SetFloat(this._key, MagicResistKey, this._MagicResist);
                }
            }
        }
        public float CriticalRate {
            get { 
                return this._CriticalRate;
            }
            set { 
                if (this._CriticalRate != value) {
                    this._CriticalRate = value;
                    GDEDataManager.SetFloat(this._key, CriticalRateKey, this._CriticalRate);
                }
            }
        }
        public float CriticalDamage {
            get { 
                return this._CriticalDamage;
            }
            set { 
                if (this._CriticalDamage != value) {
                    this._CriticalDamage = value;
                    GDEDataManager.SetFloat(this._key, CriticalDamageKey, this._CriticalDamage);
                }
            }
        }
        public float HPRegen {
            get { 
                return this._HPRegen;
            }
            set { 
                if (this._HPRegen != value) {
                    this._HPRegen = value;
                    GDEDataManager.SetFloat(this._key, HPRegenKey, this._HPRegen);
                }
            }
        }
        public string IndexName {
            get { 
                return this._IndexName;
            }
            set { 
                // String fields compare by content, because C# string != is value equality. Moving
                // between null and a real value counts as a change and is written with SetString.
                if (this._IndexName != value) {
                    this._IndexName = value;
                    GDEDataManager.SetString(this._key, IndexNameKey, this._IndexName);
                }
            }
        }
        public string Type {
            get { 
                return this._Type;
            }
            set { 
                if (this._Type != value) {
                    this._Type = value;
                    GDEDataManager.SetString(this._key, TypeKey, this._Type);
                }
            }
        }
        public string UnitType {
            get { 
                return this._UnitType;
            }
            set { 
                if (this._UnitType != value) {
                    this._UnitType = value;
                    GDEDataManager.SetString(this._key, UnitTypeKey, this._UnitType);
                }
            }
        }
        public string AttackType {
            get { 
                return this._AttackType;
            }
            set { 
                if (this._AttackType != value) {
                    this._AttackType = value;
                    GDEDataManager.SetString(this._key, AttackTypeKey, this._AttackType);
                }
            }
        }
        public string Reinforce1 {
            get { 
                return this._Reinforce1;
            }
            set { 
                if (this._Reinforce1 != value) {
                    this._Reinforce1 = value;
                    GDEDataManager.SetString(this._key, Reinforce1Key, this._Reinforce1);
                }
            }
        }
        public string Reinforce2 {
            get { 
                return this._Reinforce2;
            }
            set { 
                if (this._Reinforce2 != value) {
                    this._Reinforce2 = value;
                    GDEDataManager.SetString(this._key, Reinforce2Key, this._Reinforce2);
                }
            }
        }
        /// <summary>
        /// Builds the dictionary from the current in-memory fields, read through the getters, and
        /// does not query GDEDataManager. Each entry comes from the value's ToGDEDict under the
        /// same key names that the load methods read.
        /// </summary>
        public override Dictionary<string, object> SaveToDict() {
            var newSaveFilePart = new Dictionary<string, object>();
            // The "_gdeSchema" entry tags the dictionary with this class's schema name, "Test",
            // and is added before any field entries.
            newSaveFilePart.Add("_gdeSchema", "Test");
            // Each field's dictionary fragment is merged in with the same first argument, true, in
            // declaration order from Index to Reinforce2.
            newSaveFilePart.Merge(true, Index.ToGDEDict(IndexKey));
            newSaveFilePart.Merge(true, AttackMaxCount.ToGDEDict(AttackMaxCountKey));
            newSaveFilePart.Merge(true, Range.ToGDEDict(RangeKey));
            newSaveFilePart.Merge(true, RangeEnd.ToGDEDict(RangeEndKey));
            newSaveFilePart.Merge(true, AttackRange.ToGDEDict(AttackRangeKey));
            newSaveFilePart.Merge(true, MoveSpeed.ToGDEDict(MoveSpeedKey));
            newSaveFilePart.Merge(true, AttackDelay.ToGDEDict(AttackDelayKey));
            newSaveFilePart.Merge(true, AttackDelayRandom.ToGDEDict(AttackDelayRandomKey));
            newSaveFilePart.Merge(true, AttackAfterDelay.ToGDEDict(AttackAfterDelayKey));
            newSaveFilePart.Merge(true, HP.ToGDEDict(HPKey));
            newSaveFilePart.Merge(true, AttackDamage.ToGDEDict(AttackDamageKey));
            newSaveFilePart.Merge(true, MagicDamage.ToGDEDict(MagicDamageKey));
            newSaveFilePart.Merge(true, Armor.ToGDEDict(ArmorKey));
            newSaveFilePart.Merge(true, MagicResist.ToGDEDict(MagicResistKey));
            newSaveFilePart.Merge(true, CriticalRate.ToGDEDict(CriticalRateKey));
            newSaveFilePart.Merge(true, CriticalDamage.ToGDEDict(CriticalDamageKey));
            newSaveFilePart.Merge(true, HPRegen.ToGDEDict(HPRegenKey));
            newSaveFilePart.Merge(true, IndexName.ToGDEDict(IndexNameKey));
            newSaveFilePart.Merge(true, Type.ToGDEDict(TypeKey));
            newSaveFilePart.Merge(true, UnitType.ToGDEDict(UnitTypeKey));
            newSaveFilePart.Merge(true, AttackType.ToGDEDict(AttackTypeKey));
            newSaveFilePart.Merge(true, Reinforce1.ToGDEDict(Reinforce1Key));
            newSaveFilePart.Merge(true, Reinforce2.ToGDEDict(Reinforce2Key));
            return newSaveFilePart;
        }
        /// <summary>
        /// Empty override: for this type, no work is done whatever the value of rebuildKeyList.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList) {
        }
        /// <summary>
        /// Sets the key before anything else, so the later LoadFromSavedData call, and any reset
        /// after it, targets the right record.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict) {
            this._key = dataKey;
            // With no dictionary, the fields keep their current values and are refreshed only from
            // the manager under the new key.
            if ((dict == null)) {
                this.LoadFromSavedData(dataKey);
                return;
            }
            // Each TryGet call writes its result straight into the backing field through out. This
            // bypasses the setters, so loading never calls SetInt, SetFloat or SetString.
            dict.TryGetInt(IndexKey, out this._Index);
            dict.TryGetInt(AttackMaxCountKey, out this._AttackMaxCount);
            dict.TryGetFloat(RangeKey, out this._Range);
            dict.TryGetFloat(RangeEndKey, out this._RangeEnd);
            dict.TryGetFloat(AttackRangeKey, out this._AttackRange);
            dict.TryGetFloat(MoveSpeedKey, out this._MoveSpeed);
            dict.TryGetFloat(AttackDelayKey, out this._AttackDelay);
            dict.TryGetFloat(AttackDelayRandomKey, out this._AttackDelayRandom);
            dict.TryGetFloat(AttackAfterDelayKey, out this._AttackAfterDelay);
            dict.TryGetFloat(HPKey, out this._HP);
            dict.TryGetFloat(AttackDamageKey, out this._AttackDamage);
            dict.TryGetFloat(MagicDamageKey, out this._MagicDamage);
            dict.TryGetFloat(ArmorKey, out this._Armor);
            dict.TryGetFloat(MagicResistKey, out this._MagicResist);
            dict.TryGetFloat(CriticalRateKey, out this._CriticalRate);
            dict.TryGetFloat(CriticalDamageKey, out this._CriticalDamage);
            dict.TryGetFloat(HPRegenKey, out this._HPRegen);
            dict.TryGetString(IndexNameKey, out this._IndexName);
            dict.TryGetString(TypeKey, out this._Type);
            dict.TryGetString(UnitTypeKey, out this._UnitType);
            dict.TryGetString(AttackTypeKey, out this._AttackType);
            dict.TryGetString(Reinforce1Key, out this._Reinforce1);
            dict.TryGetString(Reinforce2Key, out this._Reinforce2);
            // This must run after the dictionary pass. LoadFromSavedData hands each field's
            // current value to the manager's getter and stores what comes back, so the dictionary
            // values are what the manager receives for this key.
            this.LoadFromSavedData(dataKey);
        }
        /// <summary>
        /// Re-reads all 23 fields from GDEDataManager under dataKey and also resets _key. The field
        /// order matches the declarations, and each read is independent of the others.
        /// </summary>
        public override void LoadFromSavedData(string dataKey) {
            this._key = dataKey;
            // The field's current value is passed as the third argument, and the returned value
            // replaces the field. Calling this on a fresh instance therefore passes 0, 0f or null
            // for each field.
            this._Index = GDEDataManager.GetInt(this._key, IndexKey, this._Index);
            this._AttackMaxCount = GDEDataManager.GetInt(this._key, AttackMaxCountKey, this._AttackMaxCount);
            this._Range = GDEDataManager.GetFloat(this._key, RangeKey, this._Range);
            this._RangeEnd = GDEDataManager.GetFloat(this._key, RangeEndKey, this._RangeEnd);
            this._AttackRange = GDEDataManager.GetFloat(this._key, AttackRangeKey, this._AttackRange);
            this._MoveSpeed = GDEDataManager.GetFloat(this._key, MoveSpeedKey, this._MoveSpeed);
            this._AttackDelay = GDEDataManager.GetFloat(this._key, AttackDelayKey, this._AttackDelay);
            this._AttackDelayRandom = GDEDataManager.GetFloat(this._key, AttackDelayRandomKey, this._AttackDelayRandom);
            this._AttackAfterDelay = GDEDataManager.GetFloat(this._key, AttackAfterDelayKey, this._AttackAfterDelay);
            this._HP = GDEDataManager.GetFloat(this._key, HPKey, this._HP);
            this._AttackDamage = GDEDataManager.GetFloat(this._key, AttackDamageKey, this._AttackDamage);
            this._MagicDamage = GDEDataManager.GetFloat(this._key, MagicDamageKey, this._MagicDamage);
            this._Armor = GDEDataManager.GetFloat(this._key, ArmorKey, this._Armor);
            this._MagicResist = GDEDataManager.GetFloat(this._key, MagicResistKey, this._MagicResist);
            this._CriticalRate = GDEDataManager.GetFloat(this._key, CriticalRateKey, this._CriticalRate);
            this._CriticalDamage = GDEDataManager.GetFloat(this._key, CriticalDamageKey, this._CriticalDamage);
            this._HPRegen = GDEDataManager.GetFloat(this._key, HPRegenKey, this._HPRegen);
            this._IndexName = GDEDataManager.GetString(this._key, IndexNameKey, this._IndexName);
            this._Type = GDEDataManager.GetString(this._key, TypeKey, this._Type);
            this._UnitType = GDEDataManager.GetString(this._key, UnitTypeKey, this._UnitType);
            this._AttackType = GDEDataManager.GetString(this._key, AttackTypeKey, this._AttackType);
            this._Reinforce1 = GDEDataManager.GetString(this._key, Reinforce1Key, this._Reinforce1);
            this._Reinforce2 = GDEDataManager.GetString(this._key, Reinforce2Key, this._Reinforce2);
        }
        /// <summary>
        /// Creates a copy under a fresh random key, so the copy and the source never share a
        /// manager entry. Every field is an int, float or immutable string, so copying through the
        /// properties leaves nothing shared between the two objects.
        /// </summary>
        public GDETestData ShallowClone() {
            System.Guid tempKey;
            // A new Guid string gives the copy its own key, so writes through the copy's setters
            // land on a separate record.
            tempKey = System.Guid.NewGuid();
            GDETestData newData;
            // The constructor registers the new key with GDEDataManager before any value is
            // copied.
            newData = new GDETestData(tempKey.ToString());
            // Copying goes through the setters, and the new object's fields start at 0, 0f or
            // null. Only values that differ from those defaults are written to the manager. For
            // example, Index 0 writes nothing, while HP 120 triggers SetFloat under the new key.
            newData.Index = this.Index;
            newData.AttackMaxCount = this.AttackMaxCount;
            newData.Range = this.Range;
            newData.RangeEnd = this.RangeEnd;
            newData.AttackRange = this.AttackRange;
            newData.MoveSpeed = this.MoveSpeed;
            newData.AttackDelay = this.AttackDelay;
            newData.AttackDelayRandom = this.AttackDelayRandom;
            newData.AttackAfterDelay = this.AttackAfterDelay;
            newData.HP = this.HP;
            newData.AttackDamage = this.AttackDamage;
            newData.MagicDamage = this.MagicDamage;
            newData.Armor = this.Armor;
            newData.MagicResist = this.MagicResist;
            newData.CriticalRate = this.CriticalRate;
            newData.CriticalDamage = this.CriticalDamage;
            newData.HPRegen = this.HPRegen;
            newData.IndexName = this.IndexName;
            newData.Type = this.Type;
            newData.UnitType = this.UnitType;
            newData.AttackType = this.AttackType;
            newData.Reinforce1 = this.Reinforce1;
            newData.Reinforce2 = this.Reinforce2;
            return newData;
        }
        /// <summary>
        /// Returns the same result as ShallowClone. With no reference-typed members other than
        /// immutable strings, a shallow copy already carries no shared state.
        /// </summary>
        public GDETestData DeepClone() {
            GDETestData newData;
            newData = this.ShallowClone();
            return newData;
        }
        /// <summary>
        /// Restores one field to its default in the manager, then re-reads it. The manager call
        /// comes first, so the dictionary fetched next reflects the reset.
        /// </summary>
        public void Reset_Index() {
            GDEDataManager.ResetToDefault(this._key, IndexKey);
            Dictionary<string, object> dictValue;
            // The record is fetched again by this object's key, because ResetToDefault changes
            // only the manager and leaves the backing field as it was.
            GDEDataManager.Get(this._key, out dictValue);
            // The fresh value is written into the field through out rather than through the
            // setter, so no SetInt call is issued for the reset value.
            dictValue.TryGetInt(IndexKey, out this._Index);
        }
        public void Reset_AttackMaxCount() {
            GDEDataManager.ResetToDefault(this._key, AttackMaxCountKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetInt(AttackMaxCountKey, out this._AttackMaxCount);
        }
        /// <summary>
        /// Same reset-then-reread sequence as Reset_Index, using TryGetFloat for a float field.
        /// </summary>
        public void Reset_Range() {
            GDEDataManager.ResetToDefault(this._key, RangeKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetFloat(RangeKey, out this._Range);
        }
        public void Reset_RangeEnd() {
            GDEDataManager.ResetToDefault(this._key, RangeEndKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetFloat(RangeEndKey, out this._RangeEnd);
        }
        public void Reset_AttackRange() {
            GDEDataManager.ResetToDefault(this._key, AttackRangeKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetFloat(AttackRangeKey, out this._AttackRange);
        }
        public void Reset_MoveSpeed() {
            GDEDataManager.ResetToDefault(this._key, MoveSpeedKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetFloat(MoveSpeedKey, out this._MoveSpeed);
        }
        public void Reset_AttackDelay() {
            GDEDataManager.ResetToDefault(this._key, AttackDelayKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetFloat(AttackDelayKey, out this._AttackDelay);
        }
        public void Reset_AttackDelayRandom() {
            GDEDataManager.ResetToDefault(this._key, AttackDelayRandomKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetFloat(AttackDelayRandomKey, out this._AttackDelayRandom);
        }
        public void Reset_AttackAfterDelay() {
            GDEDataManager.ResetToDefault(this._key, AttackAfterDelayKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetFloat(AttackAfterDelayKey, out this._AttackAfterDelay);
        }
        /// <summary>
        /// Once this returns, HP holds whatever TryGetFloat extracted for HPKey from the refreshed
        /// record, not the value it had before the call.
        /// </summary>
        public void Reset_HP() {
            GDEDataManager.ResetToDefault(this._key, HPKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetFloat(HPKey, out this._HP);
        }
        public void Reset_AttackDamage() {
            GDEDataManager.ResetToDefault(this._key, AttackDamageKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetFloat(AttackDamageKey, out this._AttackDamage);
        }
        public void Reset_MagicDamage() {
            GDEDataManager.ResetToDefault(this._key, MagicDamageKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetFloat(MagicDamageKey, out this._MagicDamage);
        }
        public void Reset_Armor() {
            GDEDataManager.ResetToDefault(this._key, ArmorKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetFloat(ArmorKey, out this._Armor);
        }
        public void Reset_MagicResist() {
            GDEDataManager.ResetToDefault(this._key, MagicResistKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetFloat(MagicResistKey, out this._MagicResist);
        }
        public void Reset_CriticalRate() {
            GDEDataManager.ResetToDefault(this._key, CriticalRateKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetFloat(CriticalRateKey, out this._CriticalRate);
        }
        public void Reset_CriticalDamage() {
            GDEDataManager.ResetToDefault(this._key, CriticalDamageKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetFloat(CriticalDamageKey, out this._CriticalDamage);
        }
        public void Reset_HPRegen() {
            GDEDataManager.ResetToDefault(this._key, HPRegenKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetFloat(HPRegenKey, out this._HPRegen);
        }
        /// <summary>
        /// String variant of the reset sequence. The field takes whatever TryGetString yields for
        /// IndexNameKey from the refreshed record.
        /// </summary>
        public void Reset_IndexName() {
            GDEDataManager.ResetToDefault(this._key, IndexNameKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetString(IndexNameKey, out this._IndexName);
        }
        public void Reset_Type() {
            GDEDataManager.ResetToDefault(this._key, TypeKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetString(TypeKey, out this._Type);
        }
        public void Reset_UnitType() {
            GDEDataManager.ResetToDefault(this._key, UnitTypeKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetString(UnitTypeKey, out this._UnitType);
        }
        public void Reset_AttackType() {
            GDEDataManager.ResetToDefault(this._key, AttackTypeKey);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetString(AttackTypeKey, out this._AttackType);
        }
        public void Reset_Reinforce1() {
            GDEDataManager.ResetToDefault(this._key, Reinforce1Key);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetString(Reinforce1Key, out this._Reinforce1);
        }
        /// <summary>
        /// Last per-field reset. Like the others, it touches one key only, and the remaining 22
        /// fields keep their in-memory values.
        /// </summary>
        public void Reset_Reinforce2() {
            GDEDataManager.ResetToDefault(this._key, Reinforce2Key);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            dictValue.TryGetString(Reinforce2Key, out this._Reinforce2);
        }
        /// <summary>
        /// Resets all 23 keys in the manager, then reloads every field from a single fetch of the
        /// record. This is cheaper than calling each Reset_ method, which fetches the record 23
        /// times.
        /// </summary>
        public void ResetAll() {
            // The resets run in a different order from the field declarations. Each call names
            // exactly one key, so the order does not change the result, but a new key must be
            // added here by hand.
            GDEDataManager.ResetToDefault(this._key, IndexKey);
            GDEDataManager.ResetToDefault(this._key, IndexNameKey);
            GDEDataManager.ResetToDefault(this._key, TypeKey);
            GDEDataManager.ResetToDefault(this._key, UnitTypeKey);
            GDEDataManager.ResetToDefault(this._key, AttackTypeKey);
            GDEDataManager.ResetToDefault(this._key, RangeKey);
            GDEDataManager.ResetToDefault(this._key, RangeEndKey);
            GDEDataManager.ResetToDefault(this._key, AttackRangeKey);
            GDEDataManager.ResetToDefault(this._key, MoveSpeedKey);
            GDEDataManager.ResetToDefault(this._key, AttackMaxCountKey);
            GDEDataManager.ResetToDefault(this._key, AttackDelayKey);
            GDEDataManager.ResetToDefault(this._key, AttackDelayRandomKey);
            GDEDataManager.ResetToDefault(this._key, AttackAfterDelayKey);
            GDEDataManager.ResetToDefault(this._key, HPKey);
            GDEDataManager.ResetToDefault(this._key, AttackDamageKey);
            GDEDataManager.ResetToDefault(this._key, MagicDamageKey);
            GDEDataManager.ResetToDefault(this._key, ArmorKey);
            GDEDataManager.ResetToDefault(this._key, MagicResistKey);
            GDEDataManager.ResetToDefault(this._key, CriticalRateKey);
            GDEDataManager.ResetToDefault(this._key, CriticalDamageKey);
            GDEDataManager.ResetToDefault(this._key, HPRegenKey);
            GDEDataManager.ResetToDefault(this._key, Reinforce1Key);
            GDEDataManager.ResetToDefault(this._key, Reinforce2Key);
            Dictionary<string, object> dictValue;
            GDEDataManager.Get(this._key, out dictValue);
            // Reloading goes through LoadFromDict. If Get yields a null dictionary, that method
            // falls back to LoadFromSavedData alone; otherwise the reset values are read and then
            // passed through the manager's getters.
            this.LoadFromDict(this._key, dictValue);
        }
        /// <summary>
        /// These strings are the field names used both in save dictionaries and as manager keys.
        /// Renaming one changes which stored entry the field reads and writes, and data saved under
        /// the old name would no longer be loaded.
        /// </summary>
        private static string IndexKey = "Index";
        private static string AttackMaxCountKey = "AttackMaxCount";
        private static string RangeKey = "Range";
        private static string RangeEndKey = "RangeEnd";
        private static string AttackRangeKey = "AttackRange";
        private static string MoveSpeedKey = "MoveSpeed";
        private static string AttackDelayKey = "AttackDelay";
        private static string AttackDelayRandomKey = "AttackDelayRandom";
        private static string AttackAfterDelayKey = "AttackAfterDelay";
        /// <summary>
        /// The key strings match the property names exactly, so SaveToDict output and LoadFromDict
        /// input use the same names for each field.
        /// </summary>
        private static string HPKey = "HP";
        private static string AttackDamageKey = "AttackDamage";
        private static string MagicDamageKey = "MagicDamage";
        private static string ArmorKey = "Armor";
        private static string MagicResistKey = "MagicResist";
        private static string CriticalRateKey = "CriticalRate";
        private static string CriticalDamageKey = "CriticalDamage";
        private static string HPRegenKey = "HPRegen";
        private static string IndexNameKey = "IndexName";
        private static string TypeKey = "Type";
        private static string UnitTypeKey = "UnitType";
        private static string AttackTypeKey = "AttackType";
        private static string Reinforce1Key = "Reinforce1";
        private static string Reinforce2Key = "Reinforce2";
    }
}
