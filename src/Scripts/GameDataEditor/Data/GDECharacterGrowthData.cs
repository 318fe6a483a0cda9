/*
 * Holds one CharacterGrowth record of fourteen fields: one int, eleven floats and two strings, all
 * stored under the key given at construction. LoadFromDict fills the fields from a schema
 * dictionary, then LoadFromSavedData overlays whatever GDEDataManager holds for the same key and
 * field names. Property setters write changes back through GDEDataManager, while SaveToDict turns
 * the current values into a dictionary tagged with the schema name. The reset methods ask the
 * manager to restore defaults and then reread the fields, and the clones copy values into a newly
 * registered instance with a fresh GUID key.
 */
namespace GameDataEditor
{		
	using System;
	using System.Collections.Generic;
	using UnityEngine;


	/// <summary>
	/// Data object for the CharacterGrowth schema.
	/// </summary>
	public class GDECharacterGrowthData : IGDEData
	{
		/// <summary>
		/// Registers the key under this object's schema name with GDEDataManager; every instance is
		/// registered this way, including each clone made by ShallowClone.
		/// </summary>
		public GDECharacterGrowthData(string key) : base (key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}

	#region CLASS CODE		

		/// <summary>
		/// Writes all variables of this data object into a dictionary.
		/// </summary>
		public override Dictionary<string, object> SaveToDict()
		{
			// Starts with the "_gdeSchema" entry and then merges one converted entry per member,
			// each under its key name, so the result carries the schema tag plus all fourteen
			// fields.
			var dict = new Dictionary<string, object> {};

			// defines the schema of the data object.
			dict.Add("_gdeSchema","CharacterGrowth");

			//// BEGIN DATA MEMBERS
			dict.Merge(true, this.Index.ToGDEDict(IndexKey));
			dict.Merge(true, this.SummonCost.ToGDEDict(SummonCostKey));
			dict.Merge(true, this.SummonCool.ToGDEDict(SummonCoolKey));
			dict.Merge(true, this.HPBarPos.ToGDEDict(HPBarPosKey));
			dict.Merge(true, this.PerHP.ToGDEDict(PerHPKey));
			dict.Merge(true, this.PerAttackDamage.ToGDEDict(PerAttackDamageKey));
			dict.Merge(true, this.PerMagicDamage.ToGDEDict(PerMagicDamageKey));
			dict.Merge(true, this.PerArmor.ToGDEDict(PerArmorKey));
			dict.Merge(true, this.PerMagicResist.ToGDEDict(PerMagicResistKey));
			dict.Merge(true, this.PerCriticalRate.ToGDEDict(PerCriticalRateKey));
			dict.Merge(true, this.PerCriticalDamage.ToGDEDict(PerCriticalDamageKey));
			dict.Merge(true, this.PerHPRegen.ToGDEDict(PerHPRegenKey));
			dict.Merge(true, this.IndexName.ToGDEDict(IndexNameKey));
			dict.Merge(true, this.NameText.ToGDEDict(NameTextKey));
			//// END DATA MEMBERS

			return dict;
		}		
		

		/// <summary>
		/// Any custom logic for updating the class with new variables
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
			// intentionally left blank.
		}

		/// <summary>
		/// Reads the variables from the given dictionary, then applies the saved data for the key.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			this._key = dataKey;
			// A null dictionary means there are no schema values to read, so the fields keep
			// whatever they held before and only the saved data for the key is applied.
			if (dict == null)
			{
				this.LoadFromSavedData(dataKey);
			}
			else
			{

				//// BEGIN DATA MEMBERS
				dict.TryGetInt(IndexKey, out _Index);
				// Every field is read from the dictionary first and LoadFromSavedData runs
				// afterwards, so saved values are applied on top of the schema values.
				dict.TryGetFloat(SummonCostKey, out _SummonCost);
				dict.TryGetFloat(SummonCoolKey, out _SummonCool);
				dict.TryGetFloat(HPBarPosKey, out _HPBarPos);
				dict.TryGetFloat(PerHPKey, out _PerHP);
				dict.TryGetFloat(PerAttackDamageKey, out _PerAttackDamage);
				dict.TryGetFloat(PerMagicDamageKey, out _PerMagicDamage);
				dict.TryGetFloat(PerArmorKey, out _PerArmor);
				dict.TryGetFloat(PerMagicResistKey, out _PerMagicResist);
				dict.TryGetFloat(PerCriticalRateKey, out _PerCriticalRate);
				dict.TryGetFloat(PerCriticalDamageKey, out _PerCriticalDamage);
				dict.TryGetFloat(PerHPRegenKey, out _PerHPRegen);
				dict.TryGetString(IndexNameKey, out _IndexName);
				dict.TryGetString(NameTextKey, out _NameText);
				//// END DATA MEMBERS
				this.LoadFromSavedData(dataKey);
			}
		}
		
		/// <summary>
		/// Retrieves stored data by key.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			// The key is set again here because this method is also called on its own, not only
			// from LoadFromDict.
			this._key = dataKey;

			//// BEGIN DATA MEMBERS			
			_Index = GDEDataManager.GetInt(_key, IndexKey, _Index);
			// Each read passes the field's current value, just filled from the schema dictionary
			// when called from LoadFromDict, as the last argument, and the returned value replaces
			// the field.
			_SummonCost = GDEDataManager.GetFloat(_key, SummonCostKey, _SummonCost);
			_SummonCool = GDEDataManager.GetFloat(_key, SummonCoolKey, _SummonCool);
			_HPBarPos = GDEDataManager.GetFloat(_key, HPBarPosKey, _HPBarPos);
			_PerHP = GDEDataManager.GetFloat(_key, PerHPKey, _PerHP);
			_PerAttackDamage = GDEDataManager.GetFloat(_key, PerAttackDamageKey, _PerAttackDamage);
			_PerMagicDamage = GDEDataManager.GetFloat(_key, PerMagicDamageKey, _PerMagicDamage);
			_PerArmor = GDEDataManager.GetFloat(_key, PerArmorKey, _PerArmor);
			_PerMagicResist = GDEDataManager.GetFloat(_key, PerMagicResistKey, _PerMagicResist);
			_PerCriticalRate = GDEDataManager.GetFloat(_key, PerCriticalRateKey, _PerCriticalRate);
			_PerCriticalDamage = GDEDataManager.GetFloat(_key, PerCriticalDamageKey, _PerCriticalDamage);
			_PerHPRegen = GDEDataManager.GetFloat(_key, PerHPRegenKey, _PerHPRegen);
			_IndexName = GDEDataManager.GetString(_key, IndexNameKey, _IndexName);
			_NameText = GDEDataManager.GetString(_key, NameTextKey, _NameText);
			//// END DATA MEMBERS
		}


		/// <summary>
		/// Clones the current instance of the data object under a new key.
		/// </summary>
		public GDECharacterGrowthData ShallowClone()
		{
			// The new instance gets a fresh GUID key, so it is registered as a separate item; its
			// fields start at 0 and null because the constructor loads nothing.
			GDECharacterGrowthData clone = new GDECharacterGrowthData(Guid.NewGuid().ToString());
			//// BEGIN DATA MEMBERS			
			clone.Index = this.Index;
			// Assigning through the properties writes each copied value to GDEDataManager under
			// the clone's key, but only when it differs from the clone's current field; for
			// example, a SummonCost of 0 matches the clone's initial 0, so no SetFloat call is
			// made.
			clone.SummonCost = this.SummonCost;
			clone.SummonCool = this.SummonCool;
			clone.HPBarPos = this.HPBarPos;
			clone.PerHP = this.PerHP;
			clone.PerAttackDamage = this.PerAttackDamage;
			clone.PerMagicDamage = this.PerMagicDamage;
			clone.PerArmor = this.PerArmor;
			clone.PerMagicResist = this.PerMagicResist;
			clone.PerCriticalRate = this.PerCriticalRate;
			clone.PerCriticalDamage = this.PerCriticalDamage;
			clone.PerHPRegen = this.PerHPRegen;
			clone.IndexName = this.IndexName;
			clone.NameText = this.NameText;
			//// END DATA MEMBERS
			return clone;
		}

		/// <summary>
		/// Clones the current instance of the data object under a new key.
		/// </summary>
		public GDECharacterGrowthData DeepClone()
		{
			// Returns the same result as ShallowClone; every member is an int, a float or an
			// immutable string, so no member holds anything a deeper copy would duplicate.
			GDECharacterGrowthData clone = this.ShallowClone();
			return clone;
		}

	#endregion

	#region RESET CODE		

	// Methods for resetting variables within a data object to their default values.
		
		
		public void Reset_Index()
		{
			// The manager's default is restored first and the dictionary is fetched afterwards;
			// reading before the reset would reload the old value into the field.
			GDEDataManager.ResetToDefault(_key, IndexKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);			
			// Only this one field is reread from the fetched dictionary; the other fields and
			// their saved values are left untouched.
			dict.TryGetInt(IndexKey, out _Index);
		}

		public void Reset_SummonCost()
		{
			// Follows the same reset, fetch and reread order as Reset_Index, here for the float
			// SummonCost.
			GDEDataManager.ResetToDefault(_key, SummonCostKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);			
			dict.TryGetFloat(SummonCostKey, out _SummonCost);
		}

		public void Reset_SummonCool()
		{
			GDEDataManager.ResetToDefault(_key, SummonCoolKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);			
			dict.TryGetFloat(SummonCoolKey, out _SummonCool);
		}

		public void Reset_HPBarPos()
		{
			GDEDataManager.ResetToDefault(_key, HPBarPosKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);			
			dict.TryGetFloat(HPBarPosKey, out _HPBarPos);
		}

		public void Reset_PerHP()
		{
			// Like every single-field reset, this writes the backing field directly and never goes
			// through the setter, so it makes no SetFloat call.
			GDEDataManager.ResetToDefault(_key, PerHPKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);			
			dict.TryGetFloat(PerHPKey, out _PerHP);
		}

		public void Reset_PerAttackDamage()
		{
			GDEDataManager.ResetToDefault(_key, PerAttackDamageKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);			
			dict.TryGetFloat(PerAttackDamageKey, out _PerAttackDamage);
		}

		public void Reset_PerMagicDamage()
		{
			GDEDataManager.ResetToDefault(_key, PerMagicDamageKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);			
			dict.TryGetFloat(PerMagicDamageKey, out _PerMagicDamage);
		}

		public void Reset_PerArmor()
		{
			GDEDataManager.ResetToDefault(_key, PerArmorKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);			
			dict.TryGetFloat(PerArmorKey, out _PerArmor);
		}

		public void Reset_PerMagicResist()
		{
			GDEDataManager.ResetToDefault(_key, PerMagicResistKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);			
			dict.TryGetFloat(PerMagicResistKey, out _PerMagicResist);
		}

		public void Reset_PerCriticalRate()
		{
			GDEDataManager.ResetToDefault(_key, PerCriticalRateKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);			
			dict.TryGetFloat(PerCriticalRateKey, out _PerCriticalRate);
		}

		public void Reset_PerCriticalDamage()
		{
			GDEDataManager.ResetToDefault(_key, PerCriticalDamageKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);			
			dict.TryGetFloat(PerCriticalDamageKey, out _PerCriticalDamage);
		}

		public void Reset_PerHPRegen()
		{
			GDEDataManager.ResetToDefault(_key, PerHPRegenKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);			
			dict.TryGetFloat(PerHPRegenKey, out _PerHPRegen);
		}

		public void Reset_IndexName()
		{
			// String fields are reread with TryGetString, following the same reset-then-fetch
			// order.
			GDEDataManager.ResetToDefault(_key, IndexNameKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);			
			dict.TryGetString(IndexNameKey, out _IndexName);
		}

		public void Reset_NameText()
		{
			GDEDataManager.ResetToDefault(_key, NameTextKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);			
			dict.TryGetString(NameTextKey, out _NameText);
		}

		public void ResetAll()
		{
			// All fourteen fields are reset, in an order different from their declaration order,
			// and each call names a distinct field.
			GDEDataManager.ResetToDefault(_key, IndexKey);
			GDEDataManager.ResetToDefault(_key, IndexNameKey);
			GDEDataManager.ResetToDefault(_key, NameTextKey);
			GDEDataManager.ResetToDefault(_key, SummonCostKey);
			GDEDataManager.ResetToDefault(_key, SummonCoolKey);
			GDEDataManager.ResetToDefault(_key, HPBarPosKey);
			GDEDataManager.ResetToDefault(_key, PerHPKey);
			GDEDataManager.ResetToDefault(_key, PerAttackDamageKey);
			GDEDataManager.ResetToDefault(_key, PerMagicDamageKey);
			GDEDataManager.ResetToDefault(_key, PerArmorKey);
			GDEDataManager.ResetToDefault(_key, PerMagicResistKey);
			GDEDataManager.ResetToDefault(_key, PerCriticalRateKey);
			GDEDataManager.ResetToDefault(_key, PerCriticalDamageKey);
			GDEDataManager.ResetToDefault(_key, PerHPRegenKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// Reloads every field through LoadFromDict, which also reapplies saved data; if Get
			// yields a null dictionary, LoadFromDict takes its saved-data-only branch.
			LoadFromDict(_key, dict);
		}

	#endregion
		
	//// BEGIN DATA MEMBERS

		// Key names for members of CharacterGrowth.
		private static string IndexKey = "Index";
		/// <summary>
		/// Each name serves both as the dictionary key and as the field name passed to
		/// GDEDataManager, so changing one changes where that value is stored and read.
		/// </summary>
		private static string SummonCostKey = "SummonCost";
		private static string SummonCoolKey = "SummonCool";
		private static string HPBarPosKey = "HPBarPos";
		private static string PerHPKey = "PerHP";
		private static string PerAttackDamageKey = "PerAttackDamage";
		private static string PerMagicDamageKey = "PerMagicDamage";
		private static string PerArmorKey = "PerArmor";
		private static string PerMagicResistKey = "PerMagicResist";
		private static string PerCriticalRateKey = "PerCriticalRate";
		private static string PerCriticalDamageKey = "PerCriticalDamage";
		private static string PerHPRegenKey = "PerHPRegen";
		private static string IndexNameKey = "IndexName";
		private static string NameTextKey = "NameText";


		/// <summary>
		/// Backing fields are assigned directly by the load and reset paths, which bypass the
		/// setters and therefore never write back to the manager.
		/// </summary>
		private int _Index;

		private float _SummonCost;

		private float _SummonCool;

		private float _HPBarPos;

		private float _PerHP;

		private float _PerAttackDamage;

		private float _PerMagicDamage;

		private float _PerArmor;

		private float _PerMagicResist;

		private float _PerCriticalRate;

		private float _PerCriticalDamage;

		private float _PerHPRegen;

		private string _IndexName;

		private string _NameText;


		/// <summary>
		/// Reading only returns the cached field; it never queries GDEDataManager.
		/// </summary>
		public int Index
		{
			get
			{
				return _Index;
			}
			set
			{
				// The write-through happens only on a real change, so assigning the current value
				// again makes no SetInt call.
				if (_Index != value)
				{
					_Index = value;
					GDEDataManager.SetInt(_key, IndexKey, _Index);				
				}
			}
		}

		public float SummonCost
		{
			get
			{
				return _SummonCost;
			}
			set
			{
				// Float fields are compared exactly; because NaN is never equal to itself,
				// assigning NaN writes through on every assignment.
				if (_SummonCost != value)
				{
					_SummonCost = value;
					GDEDataManager.SetFloat(_key, SummonCostKey, _SummonCost);				
				}
			}
		}

		public float SummonCool
		{
			get
			{
				return _SummonCool;
			}
			set
			{
				if (_SummonCool != value)
				{
					_SummonCool = value;
					GDEDataManager.SetFloat(_key, SummonCoolKey, _SummonCool);				
				}
			}
		}

		public float HPBarPos
		{
			get
			{
				return _HPBarPos;
			}
			set
			{
				if (_HPBarPos != value)
				{
					_HPBarPos = value;
					// Values are written to the manager without any range check, so any float,
					// including a negative one, is stored as given.
					GDEDataManager.SetFloat(_key, HPBarPosKey, _HPBarPos);				
				}
			}
		}

		public float PerHP
		{
			get
			{
				return _PerHP;
			}
			set
			{
				if (_PerHP != value)
				{
					_PerHP = value;
					GDEDataManager.SetFloat(_key, PerHPKey, _PerHP);				
				}
			}
		}

		public float PerAttackDamage
		{
			get
			{
				return _PerAttackDamage;
			}
			set
			{
				if (_PerAttackDamage != value)
				{
					_PerAttackDamage = value;
					// The field is updated before SetFloat runs, so the value passed to the
					// manager is always the newly assigned one.
					GDEDataManager.SetFloat(_key, PerAttackDamageKey, _PerAttackDamage);				
				}
			}
		}

		public float PerMagicDamage
		{
			get
			{
				return _PerMagicDamage;
			}
			set
			{
				if (_PerMagicDamage != value)
				{
					_PerMagicDamage = value;
					GDEDataManager.SetFloat(_key, PerMagicDamageKey, _PerMagicDamage);				
				}
			}
		}

		public float PerArmor
		{
			get
			{
				return _PerArmor;
			}
			set
			{
				if (_PerArmor != value)
				{
					_PerArmor = value;
					// Like the other float setters, this keys the write by this instance's key, so
					// a clone's changes never touch the original's stored values.
					GDEDataManager.SetFloat(_key, PerArmorKey, _PerArmor);				
				}
			}
		}

		public float PerMagicResist
		{
			get
			{
				return _PerMagicResist;
			}
			set
			{
				if (_PerMagicResist != value)
				{
					_PerMagicResist = value;
					GDEDataManager.SetFloat(_key, PerMagicResistKey, _PerMagicResist);				
				}
			}
		}

		public float PerCriticalRate
		{
			get
			{
				return _PerCriticalRate;
			}
			set
			{
				if (_PerCriticalRate != value)
				{
					_PerCriticalRate = value;
					// Repeated assignments of the same value after the first cause no further
					// writes, which keeps manager traffic to actual changes.
					GDEDataManager.SetFloat(_key, PerCriticalRateKey, _PerCriticalRate);				
				}
			}
		}

		public float PerCriticalDamage
		{
			get
			{
				return _PerCriticalDamage;
			}
			set
			{
				if (_PerCriticalDamage != value)
				{
					_PerCriticalDamage = value;
					GDEDataManager.SetFloat(_key, PerCriticalDamageKey, _PerCriticalDamage);				
				}
			}
		}

		public float PerHPRegen
		{
			get
			{
				return _PerHPRegen;
			}
			set
			{
				if (_PerHPRegen != value)
				{
					_PerHPRegen = value;
					// This is the last float member; its setter repeats the same compare, assign
					// and SetFloat order.
					GDEDataManager.SetFloat(_key, PerHPRegenKey, _PerHPRegen);				
				}
			}
		}

		public string IndexName
		{
			get
			{
				return _IndexName;
			}
			set
			{
				// String inequality compares contents, and null is handled, so replacing a
				// non-null name with null writes null to the manager.
				if (_IndexName != value)
				{
					_IndexName = value;
					GDEDataManager.SetString(_key, IndexNameKey, _IndexName);				
				}
			}
		}

		public string NameText
		{
			get
			{
				return _NameText;
			}
			set
			{
				// As with IndexName, assigning a string whose contents equal the current text
				// makes no SetString call, even if it is a different string instance.
				if (_NameText != value)
				{
					_NameText = value;
					GDEDataManager.SetString(_key, NameTextKey, _NameText);				
				}
			}
		}

	//// END DATA MEMBERS
	}
}
