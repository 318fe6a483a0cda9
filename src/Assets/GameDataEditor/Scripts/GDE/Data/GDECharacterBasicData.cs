/*
 * Holds one record of the "CharacterBasic" schema as 23 cached fields (two ints, fifteen floats,
 * six strings), each mirrored in GDEDataManager under the record's key plus a per-field name.
 * Property setters write through to the manager only when the value actually changes. LoadFromDict
 * fills the fields from a supplied dictionary and then re-reads them from the manager through
 * LoadFromSavedData, while SaveToDict flattens the cached values back into a dictionary tagged
 * with the schema name. The Reset_ methods and ResetAll ask the manager to restore defaults and
 * then refresh the cached fields from the manager's dictionary. Setters and resets all address the
 * manager through _key, so it must hold this record's key before they run.
 */
namespace GameDataEditor
{
	/// <summary>
	/// Every field here follows one pattern: a private backing field, a static field name used both
	/// as the manager's field key and as the dictionary key, and a public property whose setter
	/// writes through to GDEDataManager.
	/// </summary>
	public class GDECharacterBasicData : IGDEData
	{
		/// <summary>
		/// The key goes to the base constructor, and the record is then registered with the manager
		/// under the schema name from SchemaName() before any field value is set or stored.
		/// </summary>
		public GDECharacterBasicData(string key) : base(key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}

		private int _Index;
		/// <summary>
		/// The static name is shared by the setter, SaveToDict, LoadFromDict, LoadFromSavedData and
		/// the reset methods, so renaming it changes the stored field key everywhere at once.
		/// </summary>
		private static string IndexKey = "Index";
		public int Index
		{
			get{ return _Index; }
			set
			{
				// The equality check skips redundant writes. For example, if Index is already 3,
				// assigning 3 makes no manager call, while assigning 4 updates the cache and then
				// stores 4.
				if (_Index != value)
				{
					_Index = value;
					// The cache is updated before the manager call, so the getter returns the new
					// value even while the manager is storing it.
					GDEDataManager.SetInt(_key, IndexKey, _Index);
				}
			}
		}
		private int _AttackMaxCount;
		private static string AttackMaxCountKey = "AttackMaxCount";
		public int AttackMaxCount
		{
			get{ return _AttackMaxCount; }
			set
			{
				if (_AttackMaxCount != value)
				{
					_AttackMaxCount = value;
					GDEDataManager.SetInt(_key, AttackMaxCountKey, _AttackMaxCount);
				}
			}
		}
		/// <summary>
		/// Float setters compare with exact != equality, so 0.5f replacing 0.5f is skipped but any
		/// bit difference is written. By language rules NaN != NaN is true, so assigning NaN always
		/// causes a write.
		/// </summary>
		private float _Range;
		private static string RangeKey = "Range";
		public float Range
		{
			get{ return _Range; }
			set
			{
				if (_Range != value)
				{
					_Range = value;
					GDEDataManager.SetFloat(_key, RangeKey, _Range);
				}
			}
		}
		private float _RangeEnd;
		private static string RangeEndKey = "RangeEnd";
		public float RangeEnd
		{
			get{ return _RangeEnd; }
			set
			{
				if (_RangeEnd != value)
				{
					_RangeEnd = value;
					GDEDataManager.SetFloat(_key, RangeEndKey, _RangeEnd);
				}
			}
		}
		private float _AttackRange;
		private static string AttackRangeKey = "AttackRange";
		public float AttackRange
		{
			get{ return _AttackRange; }
			set
			{
				if (_AttackRange != value)
				{
					_AttackRange = value;
					GDEDataManager.SetFloat(_key, AttackRangeKey, _AttackRange);
				}
			}
		}
		private float _MoveSpeed;
		private static string MoveSpeedKey = "MoveSpeed";
		public float MoveSpeed
		{
			get{ return _MoveSpeed; }
			set
			{
				if (_MoveSpeed != value)
				{
					_MoveSpeed = value;
					GDEDataManager.SetFloat(_key, MoveSpeedKey, _MoveSpeed);
				}
			}
		}
		private float _AttackDelay;
		private static string AttackDelayKey = "AttackDelay";
		public float AttackDelay
		{
			get{ return _AttackDelay; }
			set
			{
				if (_AttackDelay != value)
				{
					_AttackDelay = value;
					GDEDataManager.SetFloat(_key, AttackDelayKey, _AttackDelay);
				}
			}
		}
		private float _AttackDelayRandom;
		private static string AttackDelayRandomKey = "AttackDelayRandom";
		public float AttackDelayRandom
		{
			get{ return _AttackDelayRandom; }
			set
			{
				if (_AttackDelayRandom != value)
				{
					_AttackDelayRandom = value;
					GDEDataManager.SetFloat(_key, AttackDelayRandomKey, _AttackDelayRandom);
				}
			}
		}
		private float _AttackAfterDelay;
		private static string AttackAfterDelayKey = "AttackAfterDelay";
		public float AttackAfterDelay
		{
			get{ return _AttackAfterDelay; }
			set
			{
				if (_AttackAfterDelay != value)
				{
					_AttackAfterDelay = value;
					GDEDataManager.SetFloat(_key, AttackAfterDelayKey, _AttackAfterDelay);
				}
			}
		}
		private float _HP;
		private static string HPKey = "HP";
		public float HP
		{
			get{ return _HP; }
			set
			{
				if (_HP != value)
				{
					_HP = value;
					GDEDataManager.SetFloat(_key, HPKey, _HP);
				}
			}
		}
		private float _AttackDamage;
		private static string AttackDamageKey = "AttackDamage";
		public float AttackDamage
		{
			get{ return _AttackDamage; }
			set
			{
				if (_AttackDamage != value)
				{
					_AttackDamage = value;
					GDEDataManager.SetFloat(_key, AttackDamageKey, _AttackDamage);
				}
			}
		}
		private float _MagicDamage;
		private static string MagicDamageKey = "MagicDamage";
		public float MagicDamage
		{
			get{ return _MagicDamage; }
			set
			{
				if (_MagicDamage != value)
				{
					_MagicDamage = value;
					GDEDataManager.SetFloat(_key, MagicDamageKey, _MagicDamage);
				}
			}
		}
		private float _Armor;
		private static string ArmorKey = "Armor";
		public float Armor
		{
			get{ return _Armor; }
			set
			{
				if (_Armor != value)
				{
					_Armor = value;
					GDEDataManager.SetFloat(_key, ArmorKey, _Armor);
				}
			}
		}
		private float _MagicResist;
		private static string MagicResistKey = "MagicResist";
		public float MagicResist
		{
			get{ return _MagicResist; }
			set
			{
				if (_MagicResist != value)
				{
					_MagicResist = value;
					GDEDataManager.SetFloat(_key, MagicResistKey, _MagicResist);
				}
			}
		}
		private float _CriticalRate;
		private static string CriticalRateKey = "CriticalRate";
		public float CriticalRate
		{
			get{ return _CriticalRate; }
			set
			{
				if (_CriticalRate != value)
				{
					_CriticalRate = value;
					GDEDataManager.SetFloat(_key, CriticalRateKey, _CriticalRate);
				}
			}
		}
		private float _CriticalDamage;
		private static string CriticalDamageKey = "CriticalDamage";
		public float CriticalDamage
		{
			get{ return _CriticalDamage; }
			set
			{
				if (_CriticalDamage != value)
				{
					_CriticalDamage = value;
					GDEDataManager.SetFloat(_key, CriticalDamageKey, _CriticalDamage);
				}
			}
		}
		private float _HPRegen;
		private static string HPRegenKey = "HPRegen";
		public float HPRegen
		{
			get{ return _HPRegen; }
			set
			{
				if (_HPRegen != value)
				{
					_HPRegen = value;
					GDEDataManager.SetFloat(_key, HPRegenKey, _HPRegen);
				}
			}
		}
		/// <summary>
		/// For string properties, C# != compares content, so assigning an equal string from another
		/// instance does not write. Null and "" count as different, so switching between them does
		/// write.
		/// </summary>
		private string _IndexName;
		private static string IndexNameKey = "IndexName";
		public string IndexName
		{
			get{ return _IndexName; }
			set
			{
				if (_IndexName != value)
				{
					_IndexName = value;
					GDEDataManager.SetString(_key, IndexNameKey, _IndexName);
				}
			}
		}
		private string _Type;
		private static string TypeKey = "Type";
		public string Type
		{
			get{ return _Type; }
			set
			{
				if (_Type != value)
				{
					_Type = value;
					GDEDataManager.SetString(_key, TypeKey, _Type);
				}
			}
		}
		private string _UnitType;
		private static string UnitTypeKey = "UnitType";
		public string UnitType
		{
			get{ return _UnitType; }
			set
			{
				if (_UnitType != value)
				{
					_UnitType = value;
					GDEDataManager.SetString(_key, UnitTypeKey, _UnitType);
				}
			}
		}
		private string _AttackType;
		private static string AttackTypeKey = "AttackType";
		public string AttackType
		{
			get{ return _AttackType; }
			set
			{
				if (_AttackType != value)
				{
					_AttackType = value;
					GDEDataManager.SetString(_key, AttackTypeKey, _AttackType);
				}
			}
		}
		private string _Reinforce1;
		private static string Reinforce1Key = "Reinforce1";
		public string Reinforce1
		{
			get{ return _Reinforce1; }
			set
			{
				if (_Reinforce1 != value)
				{
					_Reinforce1 = value;
					GDEDataManager.SetString(_key, Reinforce1Key, _Reinforce1);
				}
			}
		}
		private string _Reinforce2;
		private static string Reinforce2Key = "Reinforce2";
		public string Reinforce2
		{
			get{ return _Reinforce2; }
			set
			{
				if (_Reinforce2 != value)
				{
					_Reinforce2 = value;
					GDEDataManager.SetString(_key, Reinforce2Key, _Reinforce2);
				}
			}
		}

		/// <summary>
		/// Builds the dictionary from the cached property values only and does not query the
		/// manager. That means it reflects the latest setter or load, and it always contains the
		/// schema tag plus one merged entry per field, 23 in all.
		/// </summary>
		public override System.Collections.Generic.Dictionary<string, object> SaveToDict()
		{
			var dict = new System.Collections.Generic.Dictionary<string, object>();
			// This tag goes in before the field entries, and it names the schema the record
			// belongs to in the saved form.
			dict.Add("_gdeSchema", "CharacterBasic");
			// Each value is turned into a small dictionary keyed by its field name through
			// ToGDEDict, then merged into the result with the flag set to true.
			dict.Merge(true, Index.ToGDEDict(IndexKey));
			dict.Merge(true, AttackMaxCount.ToGDEDict(AttackMaxCountKey));
			dict.Merge(true, Range.ToGDEDict(RangeKey));
			dict.Merge(true, RangeEnd.ToGDEDict(RangeEndKey));
			dict.Merge(true, AttackRange.ToGDEDict(AttackRangeKey));
			dict.Merge(true, MoveSpeed.ToGDEDict(MoveSpeedKey));
			dict.Merge(true, AttackDelay.ToGDEDict(AttackDelayKey));
			dict.Merge(true, AttackDelayRandom.ToGDEDict(AttackDelayRandomKey));
			dict.Merge(true, AttackAfterDelay.ToGDEDict(AttackAfterDelayKey));
			dict.Merge(true, HP.ToGDEDict(HPKey));
			dict.Merge(true, AttackDamage.ToGDEDict(AttackDamageKey));
			dict.Merge(true, MagicDamage.ToGDEDict(MagicDamageKey));
			dict.Merge(true, Armor.ToGDEDict(ArmorKey));
			dict.Merge(true, MagicResist.ToGDEDict(MagicResistKey));
			dict.Merge(true, CriticalRate.ToGDEDict(CriticalRateKey));
			dict.Merge(true, CriticalDamage.ToGDEDict(CriticalDamageKey));
			dict.Merge(true, HPRegen.ToGDEDict(HPRegenKey));
			dict.Merge(true, IndexName.ToGDEDict(IndexNameKey));
			dict.Merge(true, Type.ToGDEDict(TypeKey));
			dict.Merge(true, UnitType.ToGDEDict(UnitTypeKey));
			dict.Merge(true, AttackType.ToGDEDict(AttackTypeKey));
			dict.Merge(true, Reinforce1.ToGDEDict(Reinforce1Key));
			dict.Merge(true, Reinforce2.ToGDEDict(Reinforce2Key));
			return dict;
		}

		/// <summary>
		/// The rebuildKeyList argument is ignored because there are no nested custom items to
		/// refresh.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
			// No custom items were defined. No action is required.
		}

		/// <summary>
		/// Loads in two stages: values come from the given dictionary first, and then the manager's
		/// stored data is read on top of them. A null dictionary skips the first stage, so the
		/// fields keep whatever values they already held going into LoadFromSavedData.
		/// </summary>
		public override void LoadFromDict(string dataKey, 
			System.Collections.Generic.Dictionary<string, object> dict)
		{
			// The key is assigned first so that both branches, and any later setter or reset,
			// address this record in the manager.
			_key = dataKey;
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
			}
			else 
			{
				// The TryGet calls write straight into the backing fields through out, bypassing
				// the setters, so loading never triggers SetInt, SetFloat or SetString calls.
				dict.TryGetInt(IndexKey, out _Index);
				dict.TryGetInt(AttackMaxCountKey, out _AttackMaxCount);
				dict.TryGetFloat(RangeKey, out _Range);
				dict.TryGetFloat(RangeEndKey, out _RangeEnd);
				dict.TryGetFloat(AttackRangeKey, out _AttackRange);
				dict.TryGetFloat(MoveSpeedKey, out _MoveSpeed);
				dict.TryGetFloat(AttackDelayKey, out _AttackDelay);
				dict.TryGetFloat(AttackDelayRandomKey, out _AttackDelayRandom);
				dict.TryGetFloat(AttackAfterDelayKey, out _AttackAfterDelay);
				dict.TryGetFloat(HPKey, out _HP);
				dict.TryGetFloat(AttackDamageKey, out _AttackDamage);
				dict.TryGetFloat(MagicDamageKey, out _MagicDamage);
				dict.TryGetFloat(ArmorKey, out _Armor);
				dict.TryGetFloat(MagicResistKey, out _MagicResist);
				dict.TryGetFloat(CriticalRateKey, out _CriticalRate);
				dict.TryGetFloat(CriticalDamageKey, out _CriticalDamage);
				dict.TryGetFloat(HPRegenKey, out _HPRegen);
				dict.TryGetString(IndexNameKey, out _IndexName);
				dict.TryGetString(TypeKey, out _Type);
				dict.TryGetString(UnitTypeKey, out _UnitType);
				dict.TryGetString(AttackTypeKey, out _AttackType);
				dict.TryGetString(Reinforce1Key, out _Reinforce1);
				dict.TryGetString(Reinforce2Key, out _Reinforce2);
				// This must run after the TryGet calls because LoadFromSavedData hands each
				// freshly loaded field value to the manager's getter. The field then ends up with
				// whatever that getter returns.
				LoadFromSavedData(dataKey);
			}
		}

		/// <summary>
		/// Reads all 23 fields from the manager under the given key. Each call passes the field's
		/// current value as the third argument and assigns the getter's result back to that field.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			// The key is reassigned here as well, because this method is public and may be called
			// without LoadFromDict having run first.
			_key = dataKey;
			// Assigning to the backing field rather than the property avoids writing the value
			// just read straight back to the manager.
			_Index = GDEDataManager.GetInt(_key, IndexKey, _Index);
			_AttackMaxCount = GDEDataManager.GetInt(_key, AttackMaxCountKey, _AttackMaxCount);
			_Range = GDEDataManager.GetFloat(_key, RangeKey, _Range);
			_RangeEnd = GDEDataManager.GetFloat(_key, RangeEndKey, _RangeEnd);
			_AttackRange = GDEDataManager.GetFloat(_key, AttackRangeKey, _AttackRange);
			_MoveSpeed = GDEDataManager.GetFloat(_key, MoveSpeedKey, _MoveSpeed);
			_AttackDelay = GDEDataManager.GetFloat(_key, AttackDelayKey, _AttackDelay);
			_AttackDelayRandom = GDEDataManager.GetFloat(_key, AttackDelayRandomKey, _AttackDelayRandom);
			_AttackAfterDelay = GDEDataManager.GetFloat(_key, AttackAfterDelayKey, _AttackAfterDelay);
			_HP = GDEDataManager.GetFloat(_key, HPKey, _HP);
			_AttackDamage = GDEDataManager.GetFloat(_key, AttackDamageKey, _AttackDamage);
			_MagicDamage = GDEDataManager.GetFloat(_key, MagicDamageKey, _MagicDamage);
			_Armor = GDEDataManager.GetFloat(_key, ArmorKey, _Armor);
			_MagicResist = GDEDataManager.GetFloat(_key, MagicResistKey, _MagicResist);
			_CriticalRate = GDEDataManager.GetFloat(_key, CriticalRateKey, _CriticalRate);
			_CriticalDamage = GDEDataManager.GetFloat(_key, CriticalDamageKey, _CriticalDamage);
			_HPRegen = GDEDataManager.GetFloat(_key, HPRegenKey, _HPRegen);
			_IndexName = GDEDataManager.GetString(_key, IndexNameKey, _IndexName);
			_Type = GDEDataManager.GetString(_key, TypeKey, _Type);
			_UnitType = GDEDataManager.GetString(_key, UnitTypeKey, _UnitType);
			_AttackType = GDEDataManager.GetString(_key, AttackTypeKey, _AttackType);
			_Reinforce1 = GDEDataManager.GetString(_key, Reinforce1Key, _Reinforce1);
			_Reinforce2 = GDEDataManager.GetString(_key, Reinforce2Key, _Reinforce2);
		}

		/// <summary>
		/// Creates a new record under a fresh key and copies each field through the new instance's
		/// setters. Each copied value is therefore stored in the manager under the new key, unless
		/// it already equals the new instance's field.
		/// </summary>
		public GDECharacterBasicData ShallowClone()
		{
			// A new GUID string keeps the clone's manager entries apart from the source's.
			// Otherwise the two records would share, and overwrite, the same stored fields.
			string newKey = System.Guid.NewGuid().ToString();

			// The constructor registers the new key under the schema name before any values are
			// copied.
			GDECharacterBasicData newData = new GDECharacterBasicData(newKey);

			// Each copied value goes through the property setter rather than the backing field, so
			// it is written to the manager, not only to the cache.
			newData.Index = Index;
			newData.AttackMaxCount = AttackMaxCount;
			newData.Range = Range;
			newData.RangeEnd = RangeEnd;
			newData.AttackRange = AttackRange;
			newData.MoveSpeed = MoveSpeed;
			newData.AttackDelay = AttackDelay;
			newData.AttackDelayRandom = AttackDelayRandom;
			newData.AttackAfterDelay = AttackAfterDelay;
			newData.HP = HP;
			newData.AttackDamage = AttackDamage;
			newData.MagicDamage = MagicDamage;
			newData.Armor = Armor;
			newData.MagicResist = MagicResist;
			newData.CriticalRate = CriticalRate;
			newData.CriticalDamage = CriticalDamage;
			newData.HPRegen = HPRegen;
			newData.IndexName = IndexName;
			newData.Type = Type;
			newData.UnitType = UnitType;
			newData.AttackType = AttackType;
			// The string copies share the same string instances. This is harmless because strings
			// cannot be modified.
			newData.Reinforce1 = Reinforce1;
			newData.Reinforce2 = Reinforce2;

			return newData;
		}

		public GDECharacterBasicData DeepClone()
		{
			// Perform a shallow clone. There are object references, but no need to clone those
			// since their types are immutable (e.g. string)
			// If you add properties of mutable types to this data structure, you must clone them here as well.
			return ShallowClone();
		}

		/// <summary>
		/// Asks the manager to restore this field's default, fetches the record's whole dictionary,
		/// and re-reads just this field into its backing field without going through the setter.
		/// The same three steps repeat for every Reset_ method.
		/// </summary>
		public void Reset_Index()
		{
			// The reset must come before Get, otherwise the dictionary would still hold the old
			// value and the cache would not change.
			GDEDataManager.ResetToDefault(_key, IndexKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// Only Index is refreshed here; other cached fields stay as they were even if the
			// fetched dictionary holds different values for them.
			dict.TryGetInt(IndexKey, out _Index);
		}
		public void Reset_AttackMaxCount()
		{
			GDEDataManager.ResetToDefault(_key, AttackMaxCountKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(AttackMaxCountKey, out _AttackMaxCount);
		}
		public void Reset_Range()
		{
			GDEDataManager.ResetToDefault(_key, RangeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(RangeKey, out _Range);
		}
		public void Reset_RangeEnd()
		{
			GDEDataManager.ResetToDefault(_key, RangeEndKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(RangeEndKey, out _RangeEnd);
		}
		public void Reset_AttackRange()
		{
			GDEDataManager.ResetToDefault(_key, AttackRangeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(AttackRangeKey, out _AttackRange);
		}
		public void Reset_MoveSpeed()
		{
			GDEDataManager.ResetToDefault(_key, MoveSpeedKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(MoveSpeedKey, out _MoveSpeed);
		}
		public void Reset_AttackDelay()
		{
			GDEDataManager.ResetToDefault(_key, AttackDelayKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(AttackDelayKey, out _AttackDelay);
		}
		public void Reset_AttackDelayRandom()
		{
			GDEDataManager.ResetToDefault(_key, AttackDelayRandomKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(AttackDelayRandomKey, out _AttackDelayRandom);
		}
		public void Reset_AttackAfterDelay()
		{
			GDEDataManager.ResetToDefault(_key, AttackAfterDelayKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(AttackAfterDelayKey, out _AttackAfterDelay);
		}
		public void Reset_HP()
		{
			GDEDataManager.ResetToDefault(_key, HPKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(HPKey, out _HP);
		}
		public void Reset_AttackDamage()
		{
			GDEDataManager.ResetToDefault(_key, AttackDamageKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(AttackDamageKey, out _AttackDamage);
		}
		public void Reset_MagicDamage()
		{
			GDEDataManager.ResetToDefault(_key, MagicDamageKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(MagicDamageKey, out _MagicDamage);
		}
		public void Reset_Armor()
		{
			GDEDataManager.ResetToDefault(_key, ArmorKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(ArmorKey, out _Armor);
		}
		public void Reset_MagicResist()
		{
			GDEDataManager.ResetToDefault(_key, MagicResistKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(MagicResistKey, out _MagicResist);
		}
		public void Reset_CriticalRate()
		{
			GDEDataManager.ResetToDefault(_key, CriticalRateKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(CriticalRateKey, out _CriticalRate);
		}
		public void Reset_CriticalDamage()
		{
			GDEDataManager.ResetToDefault(_key, CriticalDamageKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(CriticalDamageKey, out _CriticalDamage);
		}
		public void Reset_HPRegen()
		{
			GDEDataManager.ResetToDefault(_key, HPRegenKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(HPRegenKey, out _HPRegen);
		}
		/// <summary>
		/// String resets follow the same pattern with TryGetString, refreshing _IndexName from the
		/// dictionary fetched after the reset.
		/// </summary>
		public void Reset_IndexName()
		{
			GDEDataManager.ResetToDefault(_key, IndexNameKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(IndexNameKey, out _IndexName);
		}
		public void Reset_Type()
		{
			GDEDataManager.ResetToDefault(_key, TypeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(TypeKey, out _Type);
		}
		public void Reset_UnitType()
		{
			GDEDataManager.ResetToDefault(_key, UnitTypeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(UnitTypeKey, out _UnitType);
		}
		public void Reset_AttackType()
		{
			GDEDataManager.ResetToDefault(_key, AttackTypeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(AttackTypeKey, out _AttackType);
		}
		public void Reset_Reinforce1()
		{
			GDEDataManager.ResetToDefault(_key, Reinforce1Key);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(Reinforce1Key, out _Reinforce1);
		}
		public void Reset_Reinforce2()
		{
			GDEDataManager.ResetToDefault(_key, Reinforce2Key);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(Reinforce2Key, out _Reinforce2);
		}

		/// <summary>
		/// Resets all 23 field keys in the manager, then reloads every cached field with a single
		/// LoadFromDict call. Each reset is independent of the others, so their order here does not
		/// affect the result.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, IndexKey);
			GDEDataManager.ResetToDefault(_key, IndexNameKey);
			GDEDataManager.ResetToDefault(_key, TypeKey);
			GDEDataManager.ResetToDefault(_key, UnitTypeKey);
			GDEDataManager.ResetToDefault(_key, AttackTypeKey);
			GDEDataManager.ResetToDefault(_key, RangeKey);
			GDEDataManager.ResetToDefault(_key, RangeEndKey);
			GDEDataManager.ResetToDefault(_key, AttackRangeKey);
			GDEDataManager.ResetToDefault(_key, MoveSpeedKey);
			GDEDataManager.ResetToDefault(_key, AttackMaxCountKey);
			GDEDataManager.ResetToDefault(_key, AttackDelayKey);
			GDEDataManager.ResetToDefault(_key, AttackDelayRandomKey);
			GDEDataManager.ResetToDefault(_key, AttackAfterDelayKey);
			GDEDataManager.ResetToDefault(_key, HPKey);
			GDEDataManager.ResetToDefault(_key, AttackDamageKey);
			GDEDataManager.ResetToDefault(_key, MagicDamageKey);
			GDEDataManager.ResetToDefault(_key, ArmorKey);
			GDEDataManager.ResetToDefault(_key, MagicResistKey);
			GDEDataManager.ResetToDefault(_key, CriticalRateKey);
			GDEDataManager.ResetToDefault(_key, CriticalDamageKey);
			GDEDataManager.ResetToDefault(_key, HPRegenKey);
			GDEDataManager.ResetToDefault(_key, Reinforce1Key);
			GDEDataManager.ResetToDefault(_key, Reinforce2Key);
			// The dictionary is fetched once, after every reset has been applied, so it reflects
			// the restored values for all fields.
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// Passing the fetched dictionary fills every field from it and then runs
			// LoadFromSavedData. If the dictionary is null, LoadFromDict goes straight to the
			// manager instead.
			LoadFromDict(_key, dict);
		}
	}
}
