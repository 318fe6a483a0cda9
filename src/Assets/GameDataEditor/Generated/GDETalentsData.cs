/*
 * Holds one Talents record, made of three ints, a float, four strings and a public list of ints,
 * each mirrored in GDEDataManager under this item's key. Scalar properties write to GDEDataManager
 * whenever their value changes, but the SuffixIndex list is a plain field and is stored only when
 * Set_SuffixIndex is called. Loading fills the backing fields from a dictionary and then passes
 * them through LoadFromSavedData. SaveToDict, the clone methods and the Reset methods work the
 * same way as for the other schemas, with the list also copied and reset.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
	public class GDETalentsData : IGDEData
	{
		/// <summary>
		/// Registers this key with GDEDataManager under the class's schema name when the object is
		/// built, including the clone built in ShallowClone.
		/// </summary>
		public GDETalentsData ( string key )
			: base (key )
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}
	
		// constants
		// common
		private static string IndexNoKey = "IndexNo";
		private static string MaxCntKey = "MaxCnt";
		private static string AbilitiesIndexKey = "AbilitiesIndex";
		private static string IncreaseValueKey = "IncreaseValue";
		private static string IndexNameKey = "IndexName";
		private static string TypeKey = "Type";
		private static string DescKORKey = "DescKOR";
		private static string DescENGKey = "DescENG";
		/// <summary>
		/// This key has no private backing field; it names where the public SuffixIndex list is
		/// stored and read.
		/// </summary>
		private static string SuffixIndexKey = "SuffixIndex";
	
	
		// backing vars
		// common
		private int _IndexNo;
		private int _MaxCnt;
		private int _AbilitiesIndex;
		private float _IncreaseValue;
		private string _IndexName;
		private string _Type;
		private string _DescKOR;
		private string _DescENG;
	
	
		// member vars accessors
		// common
		public int IndexNo
		{
			set
			{
				if ( _IndexNo != value )
				{
					_IndexNo = value;
					GDEDataManager.SetInt(_key, IndexNoKey, _IndexNo);
				}
			}
	
			get
			{
				return _IndexNo;
			}
		}
	
	
		public int MaxCnt
		{
			set
			{
				if ( _MaxCnt != value )
				{
					_MaxCnt = value;
					GDEDataManager.SetInt(_key, MaxCntKey, _MaxCnt);
				}
			}
	
			get
			{
				return _MaxCnt;
			}
		}
	
	
		public int AbilitiesIndex
		{
			set
			{
				if ( _AbilitiesIndex != value )
				{
					_AbilitiesIndex = value;
					GDEDataManager.SetInt(_key, AbilitiesIndexKey, _AbilitiesIndex);
				}
			}
	
			get
			{
				return _AbilitiesIndex;
			}
		}
	
	
		public float IncreaseValue
		{
			set
			{
				// Float != compares exactly, so a value that differs only in its last bit still
				// counts as a change and is written; NaN never equals itself, so assigning NaN
				// writes every time.
				if ( _IncreaseValue != value )
				{
					_IncreaseValue = value;
					GDEDataManager.SetFloat(_key, IncreaseValueKey, _IncreaseValue);
				}
			}
	
			get
			{
				return _IncreaseValue;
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
	
	
		public string DescKOR
		{
			set
			{
				if ( _DescKOR != value )
				{
					_DescKOR = value;
					GDEDataManager.SetString(_key, DescKORKey, _DescKOR);
				}
			}
	
			get
			{
				return _DescKOR;
			}
		}
	
	
		public string DescENG
		{
			set
			{
				if ( _DescENG != value )
				{
					_DescENG = value;
					GDEDataManager.SetString(_key, DescENGKey, _DescENG);
				}
			}
	
			get
			{
				return _DescENG;
			}
		}
	
		// custom
		public List<int> SuffixIndex;
	
		/// <summary>
		/// Because SuffixIndex is a plain field, adding, removing or replacing elements changes
		/// nothing in GDEDataManager until this is called, and then the whole list is written under
		/// SuffixIndexKey.
		/// </summary>
		public void Set_SuffixIndex()
		{
			GDEDataManager.SetIntList(_key, GDETalentsData.SuffixIndexKey, SuffixIndex);
		}
		// data save/load methods
		public override Dictionary<string, object> SaveToDict()
		{
			Dictionary<string, object> newDict = new Dictionary<string, object>();
	
			newDict.Add("_gdeSchema", "Talents");
	
			// common
			newDict.Merge(true, IndexNo.ToGDEDict(GDETalentsData.IndexNoKey));
			newDict.Merge(true, MaxCnt.ToGDEDict(GDETalentsData.MaxCntKey));
			newDict.Merge(true, AbilitiesIndex.ToGDEDict(GDETalentsData.AbilitiesIndexKey));
			newDict.Merge(true, IncreaseValue.ToGDEDict(GDETalentsData.IncreaseValueKey));
			newDict.Merge(true, IndexName.ToGDEDict(GDETalentsData.IndexNameKey));
			newDict.Merge(true, Type.ToGDEDict(GDETalentsData.TypeKey));
			newDict.Merge(true, DescKOR.ToGDEDict(GDETalentsData.DescKORKey));
			newDict.Merge(true, DescENG.ToGDEDict(GDETalentsData.DescENGKey));
			// Saves whatever list the field holds right now, including edits that were never
			// pushed with Set_SuffixIndex.
			newDict.Merge(true, SuffixIndex.ToGDEDict(GDETalentsData.SuffixIndexKey));
	
			return newDict;
		}
	
		// allow class to update anything custom after LoadFromDict() is called
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}
	
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
	
			// common
			dict.TryGetInt(GDETalentsData.IndexNoKey, out _IndexNo);
			dict.TryGetInt(GDETalentsData.MaxCntKey, out _MaxCnt);
			dict.TryGetInt(GDETalentsData.AbilitiesIndexKey, out _AbilitiesIndex);
			// IncreaseValue is read as a float, unlike the int fields above it.
			dict.TryGetFloat(GDETalentsData.IncreaseValueKey, out _IncreaseValue);
			dict.TryGetString(GDETalentsData.IndexNameKey, out _IndexName);
			dict.TryGetString(GDETalentsData.TypeKey, out _Type);
			dict.TryGetString(GDETalentsData.DescKORKey, out _DescKOR);
			dict.TryGetString(GDETalentsData.DescENGKey, out _DescENG);
			// The SuffixIndex field is reassigned through out, so code still holding the earlier
			// list reference may not see the loaded values.
			dict.TryGetIntList(GDETalentsData.SuffixIndexKey, out SuffixIndex);
	
			LoadFromSavedData(dataKey);
		}
	
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
	
			// common
			_IndexNo = GDEDataManager.GetInt(_key, GDETalentsData.IndexNoKey, _IndexNo);
			_MaxCnt = GDEDataManager.GetInt(_key, GDETalentsData.MaxCntKey, _MaxCnt);
			_AbilitiesIndex = GDEDataManager.GetInt(_key, GDETalentsData.AbilitiesIndexKey, _AbilitiesIndex);
			_IncreaseValue = GDEDataManager.GetFloat(_key, GDETalentsData.IncreaseValueKey, _IncreaseValue);
			_IndexName = GDEDataManager.GetString(_key, GDETalentsData.IndexNameKey, _IndexName);
			_Type = GDEDataManager.GetString(_key, GDETalentsData.TypeKey, _Type);
			_DescKOR = GDEDataManager.GetString(_key, GDETalentsData.DescKORKey, _DescKOR);
			_DescENG = GDEDataManager.GetString(_key, GDETalentsData.DescENGKey, _DescENG);
			// The list follows the same pattern as the scalar fields: the current list is passed
			// as the third argument and the field takes the returned list.
			SuffixIndex = GDEDataManager.GetIntList(_key, GDETalentsData.SuffixIndexKey, SuffixIndex);
		}
	
		public GDETalentsData ShallowClone()
		{
			Guid guid = Guid.NewGuid();
			string newKey = guid.ToString();
	
			GDETalentsData clonedData = new GDETalentsData(newKey);
	
			// common
			clonedData.IndexNo = IndexNo;
			clonedData.MaxCnt = MaxCnt;
			clonedData.AbilitiesIndex = AbilitiesIndex;
			clonedData.IncreaseValue = IncreaseValue;
			clonedData.IndexName = IndexName;
			clonedData.Type = Type;
			clonedData.DescKOR = DescKOR;
			clonedData.DescENG = DescENG;

			// Copying into a new List keeps the clone and the original from sharing one list;
			// SuffixIndex must not be null here, because the List<int> copy constructor throws
			// ArgumentNullException on null.
			clonedData.SuffixIndex = new List<int>(SuffixIndex);
			// Needed because assigning the list field, unlike the property setters above, writes
			// nothing to GDEDataManager.
			clonedData.Set_SuffixIndex();
	
			return clonedData;
		}
	
		public GDETalentsData DeepClone()
		{
			// ShallowClone already copies the one list, so its result is returned as is.
			GDETalentsData clonedData = ShallowClone();

			return clonedData;
		}
	
		// reset methods
		// common
		public void Reset_IndexNo()
		{
			// Restores the stored default for one field and rereads only that field from the
			// item's dictionary, without running LoadFromSavedData.
			GDEDataManager.ResetToDefault(_key, GDETalentsData.IndexNoKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(GDETalentsData.IndexNoKey, out _IndexNo);
		}
	
		public void Reset_MaxCnt()
		{
			GDEDataManager.ResetToDefault(_key, GDETalentsData.MaxCntKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(GDETalentsData.MaxCntKey, out _MaxCnt);
		}
	
		public void Reset_AbilitiesIndex()
		{
			GDEDataManager.ResetToDefault(_key, GDETalentsData.AbilitiesIndexKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(GDETalentsData.AbilitiesIndexKey, out _AbilitiesIndex);
		}
	
		public void Reset_IncreaseValue()
		{
			GDEDataManager.ResetToDefault(_key, GDETalentsData.IncreaseValueKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(GDETalentsData.IncreaseValueKey, out _IncreaseValue);
		}
	
		public void Reset_IndexName()
		{
			GDEDataManager.ResetToDefault(_key, GDETalentsData.IndexNameKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(GDETalentsData.IndexNameKey, out _IndexName);
		}
	
		public void Reset_Type()
		{
			GDEDataManager.ResetToDefault(_key, GDETalentsData.TypeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(GDETalentsData.TypeKey, out _Type);
		}
	
		public void Reset_DescKOR()
		{
			GDEDataManager.ResetToDefault(_key, GDETalentsData.DescKORKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(GDETalentsData.DescKORKey, out _DescKOR);
		}
	
		public void Reset_DescENG()
		{
			GDEDataManager.ResetToDefault(_key, GDETalentsData.DescENGKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(GDETalentsData.DescENGKey, out _DescENG);
		}
	
		public void Reset_SuffixIndex()
		{
			GDEDataManager.ResetToDefault(_key, GDETalentsData.SuffixIndexKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// Like LoadFromDict, this reassigns the SuffixIndex field rather than refilling the
			// existing list.
			dict.TryGetIntList(GDETalentsData.SuffixIndexKey, out SuffixIndex);
		}

		// reset all vars to prototype in db
		public void ResetAll()
		{
			// The resets run in a different order from the field declarations, but all nine keys
			// are reset before the dictionary is fetched, so the order doesn't affect the reload.
			GDEDataManager.ResetToDefault(_key, GDETalentsData.IndexNameKey);
			GDEDataManager.ResetToDefault(_key, GDETalentsData.TypeKey);
			GDEDataManager.ResetToDefault(_key, GDETalentsData.IndexNoKey);
			GDEDataManager.ResetToDefault(_key, GDETalentsData.MaxCntKey);
			GDEDataManager.ResetToDefault(_key, GDETalentsData.AbilitiesIndexKey);
			GDEDataManager.ResetToDefault(_key, GDETalentsData.SuffixIndexKey);
			GDEDataManager.ResetToDefault(_key, GDETalentsData.IncreaseValueKey);
			GDEDataManager.ResetToDefault(_key, GDETalentsData.DescKORKey);
			GDEDataManager.ResetToDefault(_key, GDETalentsData.DescENGKey);
	
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
	
			// Reloads every field, including the list; a null dictionary falls through to
			// LoadFromSavedData.
			LoadFromDict(_key, dict);
		}
	}
}
