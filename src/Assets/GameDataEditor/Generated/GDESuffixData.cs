/*
 * Holds one Suffix record, an integer Index and ten string fields, and mirrors each field in
 * GDEDataManager under this item's key. Property setters write to GDEDataManager only when a value
 * changes, while LoadFromDict, LoadFromSavedData and the Reset methods fill the backing fields
 * directly and so never write back. SaveToDict builds a dictionary tagged with the "Suffix" schema
 * from the current in-memory values, and ShallowClone copies the fields into a new item under a
 * fresh GUID key. Every store call depends on _key, which the constructor passes to the base and
 * the load methods reassign.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
	public class GDESuffixData : IGDEData
	{
		/// <summary>
		/// Passes the key to the base and registers it with GDEDataManager under this class's
		/// schema name, so every construction, including the one inside ShallowClone, adds an entry
		/// there.
		/// </summary>
		public GDESuffixData ( string key )
			: base (key )
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}
	
		// constants
		// common
		private static string IndexKey = "Index";
		/// <summary>
		/// These names serve both as GDEDataManager field keys and as dictionary keys in SaveToDict
		/// and LoadFromDict; renaming one changes where that value is stored and read.
		/// </summary>
		private static string SuffixKorKey = "SuffixKor";
		private static string SuffixEngKey = "SuffixEng";
		private static string SuffixChnKey = "SuffixChn";
		private static string ItemTargetKey = "ItemTarget";
		private static string ItemTargetEngKey = "ItemTargetEng";
		private static string ItemTargetChnKey = "ItemTargetChn";
		private static string IndexNameKey = "IndexName";
		private static string TypeKey = "Type";
		private static string UnitTypeKey = "UnitType";
		private static string AttackTypeKey = "AttackType";
	
	
		// backing vars
		// common
		private int _Index;
		/// <summary>
		/// Backing fields are filled directly by the load and reset methods; only the property
		/// setters push values to GDEDataManager.
		/// </summary>
		private string _SuffixKor;
		private string _SuffixEng;
		private string _SuffixChn;
		private string _ItemTarget;
		private string _ItemTargetEng;
		private string _ItemTargetChn;
		private string _IndexName;
		private string _Type;
		private string _UnitType;
		private string _AttackType;
	
	
		// member vars accessors
		// common
		public int Index
		{
			set
			{
				// Only a changed value is written, so assigning the Index it already has makes no
				// SetInt call.
				if ( _Index != value )
				{
					_Index = value;
					GDEDataManager.SetInt(_key, IndexKey, _Index);
				}
			}
	
			get
			{
				return _Index;
			}
		}
	
	
		public string SuffixKor
		{
			set
			{
				// String != compares contents, so assigning an equal string held in a different
				// object skips the write, while assigning null over a non-null value counts as a
				// change and is written.
				if ( _SuffixKor != value )
				{
					_SuffixKor = value;
					GDEDataManager.SetString(_key, SuffixKorKey, _SuffixKor);
				}
			}
	
			get
			{
				return _SuffixKor;
			}
		}
	
	
		public string SuffixEng
		{
			set
			{
				if ( _SuffixEng != value )
				{
					_SuffixEng = value;
					GDEDataManager.SetString(_key, SuffixEngKey, _SuffixEng);
				}
			}
	
			get
			{
				return _SuffixEng;
			}
		}
	
	
		public string SuffixChn
		{
			set
			{
				if ( _SuffixChn != value )
				{
					_SuffixChn = value;
					GDEDataManager.SetString(_key, SuffixChnKey, _SuffixChn);
				}
			}
	
			get
			{
				return _SuffixChn;
			}
		}
	
	
		public string ItemTarget
		{
			set
			{
				if ( _ItemTarget != value )
				{
					_ItemTarget = value;
					GDEDataManager.SetString(_key, ItemTargetKey, _ItemTarget);
				}
			}
	
			get
			{
				return _ItemTarget;
			}
		}
	
	
		public string ItemTargetEng
		{
			set
			{
				if ( _ItemTargetEng != value )
				{
					_ItemTargetEng = value;
					GDEDataManager.SetString(_key, ItemTargetEngKey, _ItemTargetEng);
				}
			}
	
			get
			{
				return _ItemTargetEng;
			}
		}
	
	
		public string ItemTargetChn
		{
			set
			{
				if ( _ItemTargetChn != value )
				{
					_ItemTargetChn = value;
					GDEDataManager.SetString(_key, ItemTargetChnKey, _ItemTargetChn);
				}
			}
	
			get
			{
				return _ItemTargetChn;
			}
		}
	
	
		public string IndexName
		{
			set
			{
				if ( _IndexName != value )
				{
					_IndexName = value;
					GDEDataManager.SetString(_key, IndexNameKey, _IndexName);
				}
			}
	
			get
			{
				return _IndexName;
			}
		}
	
	
		public string Type
		{
			set
			{
				if ( _Type != value )
				{
					_Type = value;
					GDEDataManager.SetString(_key, TypeKey, _Type);
				}
			}
	
			get
			{
				return _Type;
			}
		}
	
	
		public string UnitType
		{
			set
			{
				if ( _UnitType != value )
				{
					_UnitType = value;
					GDEDataManager.SetString(_key, UnitTypeKey, _UnitType);
				}
			}
	
			get
			{
				return _UnitType;
			}
		}
	
	
		public string AttackType
		{
			set
			{
				if ( _AttackType != value )
				{
					_AttackType = value;
					GDEDataManager.SetString(_key, AttackTypeKey, _AttackType);
				}
			}
	
			get
			{
				return _AttackType;
			}
		}
	
	
		// data save/load methods
		public override Dictionary<string, object> SaveToDict()
		{
			// Built through the getters, so the result reflects the in-memory fields rather than
			// what GDEDataManager currently holds; the "_gdeSchema" entry tags it with the Suffix
			// schema.
			Dictionary<string, object> newDict = new Dictionary<string, object>();
	
			newDict.Add("_gdeSchema", "Suffix");
	
			// common
			newDict.Merge(true, Index.ToGDEDict(GDESuffixData.IndexKey));
			newDict.Merge(true, SuffixKor.ToGDEDict(GDESuffixData.SuffixKorKey));
			newDict.Merge(true, SuffixEng.ToGDEDict(GDESuffixData.SuffixEngKey));
			newDict.Merge(true, SuffixChn.ToGDEDict(GDESuffixData.SuffixChnKey));
			newDict.Merge(true, ItemTarget.ToGDEDict(GDESuffixData.ItemTargetKey));
			newDict.Merge(true, ItemTargetEng.ToGDEDict(GDESuffixData.ItemTargetEngKey));
			newDict.Merge(true, ItemTargetChn.ToGDEDict(GDESuffixData.ItemTargetChnKey));
			newDict.Merge(true, IndexName.ToGDEDict(GDESuffixData.IndexNameKey));
			newDict.Merge(true, Type.ToGDEDict(GDESuffixData.TypeKey));
			newDict.Merge(true, UnitType.ToGDEDict(GDESuffixData.UnitTypeKey));
			newDict.Merge(true, AttackType.ToGDEDict(GDESuffixData.AttackTypeKey));
	
			return newDict;
		}
	
		// allow class to update anything custom after LoadFromDict() is called
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}
	
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			// The key is set before the null check so that both paths load under the new key.
			_key = dataKey;
			if (dict == null)
			{
				// With no dictionary, the fields keep their current values, and those are passed
				// to LoadFromSavedData as its fallback arguments.
				LoadFromSavedData(dataKey);
				return;
			}
	
			// common
			dict.TryGetInt(GDESuffixData.IndexKey, out _Index);
			// Each TryGet call assigns its backing field through out, bypassing the setters, so
			// nothing read here is sent back to GDEDataManager.
			dict.TryGetString(GDESuffixData.SuffixKorKey, out _SuffixKor);
			dict.TryGetString(GDESuffixData.SuffixEngKey, out _SuffixEng);
			dict.TryGetString(GDESuffixData.SuffixChnKey, out _SuffixChn);
			dict.TryGetString(GDESuffixData.ItemTargetKey, out _ItemTarget);
			dict.TryGetString(GDESuffixData.ItemTargetEngKey, out _ItemTargetEng);
			dict.TryGetString(GDESuffixData.ItemTargetChnKey, out _ItemTargetChn);
			dict.TryGetString(GDESuffixData.IndexNameKey, out _IndexName);
			dict.TryGetString(GDESuffixData.TypeKey, out _Type);
			dict.TryGetString(GDESuffixData.UnitTypeKey, out _UnitType);
			dict.TryGetString(GDESuffixData.AttackTypeKey, out _AttackType);
	
			// The dictionary values are then passed through LoadFromSavedData, which hands them to
			// GDEDataManager as the third argument of each read.
			LoadFromSavedData(dataKey);
		}
	
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
	
			// common
			_Index = GDEDataManager.GetInt(_key, GDESuffixData.IndexKey, _Index);
			// Each field's current value goes in as the third argument and the field takes
			// whatever is returned, so a field keeps its value only if GDEDataManager returns that
			// argument.
			_SuffixKor = GDEDataManager.GetString(_key, GDESuffixData.SuffixKorKey, _SuffixKor);
			_SuffixEng = GDEDataManager.GetString(_key, GDESuffixData.SuffixEngKey, _SuffixEng);
			_SuffixChn = GDEDataManager.GetString(_key, GDESuffixData.SuffixChnKey, _SuffixChn);
			_ItemTarget = GDEDataManager.GetString(_key, GDESuffixData.ItemTargetKey, _ItemTarget);
			_ItemTargetEng = GDEDataManager.GetString(_key, GDESuffixData.ItemTargetEngKey, _ItemTargetEng);
			_ItemTargetChn = GDEDataManager.GetString(_key, GDESuffixData.ItemTargetChnKey, _ItemTargetChn);
			_IndexName = GDEDataManager.GetString(_key, GDESuffixData.IndexNameKey, _IndexName);
			_Type = GDEDataManager.GetString(_key, GDESuffixData.TypeKey, _Type);
			_UnitType = GDEDataManager.GetString(_key, GDESuffixData.UnitTypeKey, _UnitType);
			_AttackType = GDEDataManager.GetString(_key, GDESuffixData.AttackTypeKey, _AttackType);
		}
	
		public GDESuffixData ShallowClone()
		{
			// A new GUID string gives the clone its own key, so its writes land on a separate item
			// and never on this one.
			Guid guid = Guid.NewGuid();
			string newKey = guid.ToString();
	
			GDESuffixData clonedData = new GDESuffixData(newKey);
	
			// common
			clonedData.Index = Index;
			// These assignments go through the setters, which write under the new key only when
			// the value differs from the fresh object's default; for example an Index of 0 or a
			// null string matches that default and produces no write.
			clonedData.SuffixKor = SuffixKor;
			clonedData.SuffixEng = SuffixEng;
			clonedData.SuffixChn = SuffixChn;
			clonedData.ItemTarget = ItemTarget;
			clonedData.ItemTargetEng = ItemTargetEng;
			clonedData.ItemTargetChn = ItemTargetChn;
			clonedData.IndexName = IndexName;
			clonedData.Type = Type;
			clonedData.UnitType = UnitType;
			clonedData.AttackType = AttackType;
	
			return clonedData;
		}
	
		public GDESuffixData DeepClone()
		{
			// Returns ShallowClone's result unchanged; every field here is an int or a string, so
			// there is nothing further to copy.
			GDESuffixData clonedData = ShallowClone();
	
			return clonedData;
		}
	
		// reset methods
		// common
		public void Reset_Index()
		{
			// Restores the stored default for this one field, then rereads only that field from
			// the item's dictionary; the other fields stay as they are and LoadFromSavedData is
			// not run.
			GDEDataManager.ResetToDefault(_key, GDESuffixData.IndexKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(GDESuffixData.IndexKey, out _Index);
		}
	
		public void Reset_SuffixKor()
		{
			GDEDataManager.ResetToDefault(_key, GDESuffixData.SuffixKorKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(GDESuffixData.SuffixKorKey, out _SuffixKor);
		}
	
		public void Reset_SuffixEng()
		{
			GDEDataManager.ResetToDefault(_key, GDESuffixData.SuffixEngKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(GDESuffixData.SuffixEngKey, out _SuffixEng);
		}
	
		public void Reset_SuffixChn()
		{
			GDEDataManager.ResetToDefault(_key, GDESuffixData.SuffixChnKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(GDESuffixData.SuffixChnKey, out _SuffixChn);
		}
	
		public void Reset_ItemTarget()
		{
			GDEDataManager.ResetToDefault(_key, GDESuffixData.ItemTargetKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(GDESuffixData.ItemTargetKey, out _ItemTarget);
		}
	
		public void Reset_ItemTargetEng()
		{
			GDEDataManager.ResetToDefault(_key, GDESuffixData.ItemTargetEngKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(GDESuffixData.ItemTargetEngKey, out _ItemTargetEng);
		}
	
		public void Reset_ItemTargetChn()
		{
			GDEDataManager.ResetToDefault(_key, GDESuffixData.ItemTargetChnKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(GDESuffixData.ItemTargetChnKey, out _ItemTargetChn);
		}
	
		public void Reset_IndexName()
		{
			GDEDataManager.ResetToDefault(_key, GDESuffixData.IndexNameKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(GDESuffixData.IndexNameKey, out _IndexName);
		}
	
		public void Reset_Type()
		{
			GDEDataManager.ResetToDefault(_key, GDESuffixData.TypeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(GDESuffixData.TypeKey, out _Type);
		}
	
		public void Reset_UnitType()
		{
			GDEDataManager.ResetToDefault(_key, GDESuffixData.UnitTypeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(GDESuffixData.UnitTypeKey, out _UnitType);
		}
	
		public void Reset_AttackType()
		{
			GDEDataManager.ResetToDefault(_key, GDESuffixData.AttackTypeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(GDESuffixData.AttackTypeKey, out _AttackType);
		}
	
		// reset all vars to prototype in db
		public void ResetAll()
		{
			// Every field is reset before the dictionary is fetched, so the single reload that
			// follows sees all the defaults together.
			GDEDataManager.ResetToDefault(_key, GDESuffixData.IndexKey);
			GDEDataManager.ResetToDefault(_key, GDESuffixData.SuffixKorKey);
			GDEDataManager.ResetToDefault(_key, GDESuffixData.SuffixEngKey);
			GDEDataManager.ResetToDefault(_key, GDESuffixData.SuffixChnKey);
			GDEDataManager.ResetToDefault(_key, GDESuffixData.ItemTargetKey);
			GDEDataManager.ResetToDefault(_key, GDESuffixData.ItemTargetEngKey);
			GDEDataManager.ResetToDefault(_key, GDESuffixData.ItemTargetChnKey);
			GDEDataManager.ResetToDefault(_key, GDESuffixData.IndexNameKey);
			GDEDataManager.ResetToDefault(_key, GDESuffixData.TypeKey);
			GDEDataManager.ResetToDefault(_key, GDESuffixData.UnitTypeKey);
			GDEDataManager.ResetToDefault(_key, GDESuffixData.AttackTypeKey);
	
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
	
			// LoadFromDict rereads every field and then runs LoadFromSavedData; if Get yields a
			// null dictionary, it goes straight to LoadFromSavedData instead.
			LoadFromDict(_key, dict);
		}
	}
}
