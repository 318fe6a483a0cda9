/*
 * Holds one keyed "Options" record of three ints, a string and two number lists, and keeps it in
 * step with the values GDEDataManager stores under the same key. Scalar properties write to the
 * manager as soon as they change. The two public list fields are stored only when Set_RequireRank
 * or Set_StatRange is called. LoadFromDict fills the backing fields from a dict and then lets
 * LoadFromSavedData override them with saved values, while SaveToDict builds such a dict. The
 * Reset methods restore defaults in the manager and re-read them, and ShallowClone copies the
 * record under a fresh Guid key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

namespace GameDataEditor
{
	public class GDEOptionsData : IGDEData
	{
		#region General Keys
		/// <summary>
		/// Field names used both in GDEDataManager and in dicts; SaveToDict, LoadFromDict,
		/// LoadFromSavedData and the Reset methods must all use the same name for a field.
		/// </summary>
		private static string IndexKey = "Index";
		private static string AbilitiesIndexKey = "AbilitiesIndex";
		private static string SuffixIndexKey = "SuffixIndex";
		private static string DescKey = "Desc";
		private static string RequireRankKey = "RequireRank";
		private static string StatRangeKey = "StatRange";
		#endregion
		#region Variables
		private int _Index;
		public int Index
		{
			get
			{
				return _Index;
			}
			set
			{
				// Writes to the manager only on a real change, so assigning the current value
				// stores nothing.
				if (_Index != value)
				{
					_Index = value;
					GDEDataManager.SetInt(_key, IndexKey, _Index);
				}
			}
		}

		private int _AbilitiesIndex;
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

		private int _SuffixIndex;
		public int SuffixIndex
		{
			get
			{
				return _SuffixIndex;
			}
			set
			{
				if (_SuffixIndex != value)
				{
					_SuffixIndex = value;
					GDEDataManager.SetInt(_key, SuffixIndexKey, _SuffixIndex);
				}
			}
		}

		private string _Desc;
		public string Desc
		{
			get
			{
				return _Desc;
			}
			set
			{
				if (_Desc != value)
				{
					_Desc = value;
					GDEDataManager.SetString(_key, DescKey, _Desc);
				}
			}
		}

		/// <summary>
		/// A plain public field: changing or replacing this list is not stored until
		/// Set_RequireRank is called.
		/// </summary>
		public List<int> RequireRank;

		public List<float> StatRange;

		#endregion
		public GDEOptionsData(string key) : base(key)
		{
			// Every instance, clones included, is registered with the manager under this class's
			// schema name as soon as it is built.
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}

		#region List Setters

		public void Set_RequireRank()
		{
			GDEDataManager.SetIntList(_key, RequireRankKey, RequireRank);
		}

		public void Set_StatRange()
		{
			GDEDataManager.SetFloatList(_key, StatRangeKey, StatRange);
		}

		#endregion
		#region Dictionary Functions
		public override Dictionary<string, object> SaveToDict()
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict.Add("_gdeSchema", "Options");
			dict.Merge(true, Index.ToGDEDict(IndexKey));
			dict.Merge(true, AbilitiesIndex.ToGDEDict(AbilitiesIndexKey));
			dict.Merge(true, SuffixIndex.ToGDEDict(SuffixIndexKey));
			dict.Merge(true, Desc.ToGDEDict(DescKey));
			dict.Merge(true, RequireRank.ToGDEDict(RequireRankKey));
			dict.Merge(true, StatRange.ToGDEDict(StatRangeKey));
			return dict;
		}

		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			// Keep this data's key up to date.
			_key = dataKey;

			// Don't load if dict doesn't exist - Will just use the saved data instead
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			
			// Reads go straight into backing fields, so no setter fires and nothing is written
			// back to the manager while loading.
			dict.TryGetInt(IndexKey, out _Index);
			dict.TryGetInt(AbilitiesIndexKey, out _AbilitiesIndex);
			dict.TryGetInt(SuffixIndexKey, out _SuffixIndex);
			dict.TryGetString(DescKey, out _Desc);
			dict.TryGetIntList(RequireRankKey, out RequireRank);
			dict.TryGetFloatList(StatRangeKey, out StatRange);

			// Load from saved values (will override anything loaded from the dict)
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			// Update this instance's key
			_key = dataKey;
			
			// The current value is passed as the fallback, so a value saved under this key wins
			// and otherwise the dict's value stays.
			_Index = GDEDataManager.GetInt(_key, IndexKey, _Index);
			_AbilitiesIndex = GDEDataManager.GetInt(_key, AbilitiesIndexKey, _AbilitiesIndex);
			_SuffixIndex = GDEDataManager.GetInt(_key, SuffixIndexKey, _SuffixIndex);
			_Desc = GDEDataManager.GetString(_key, DescKey, _Desc);
			RequireRank = GDEDataManager.GetIntList(_key, RequireRankKey, RequireRank);
			StatRange = GDEDataManager.GetFloatList(_key, StatRangeKey, StatRange);
		}
		#endregion
		#region Clone Functions
		/// <summary>
		/// The copies use the setters, which only store values that differ from the fresh clone's
		/// fields; a source Index of 0 matches the clone's default 0 and is not written.
		/// </summary>
		public GDEOptionsData ShallowClone()
		{
			// Generate new keys
			string newKey = Guid.NewGuid().ToString();

			// Construct clone as new type with new keys
			var clone = new GDEOptionsData(newKey);

			// Copy fields
			clone.Index = this.Index;
			clone.AbilitiesIndex = this.AbilitiesIndex;
			clone.SuffixIndex = this.SuffixIndex;
			clone.Desc = this.Desc;
			// The clone gets its own list, so later edits don't reach the source, and RequireRank
			// must not be null or the List constructor throws.
			clone.RequireRank = new List<int>(this.RequireRank);
			clone.Set_RequireRank();
			clone.StatRange = new List<float>(this.StatRange);
			clone.Set_StatRange();

			return clone;
		}
		
		/// <summary>
		/// Returns ShallowClone's result unchanged, since its lists are already new copies.
		/// </summary>
		public GDEOptionsData DeepClone() 
		{
			// Generate new keys
			var clone = ShallowClone();

			return clone;
		}
		#endregion
		#region Reset Functions
		public void Reset_Index()
		{
			GDEDataManager.ResetToDefault(_key, IndexKey);
			Dictionary<string, object> newDefaults;
			GDEDataManager.Get(_key, out newDefaults);
			newDefaults.TryGetInt(IndexKey, out _Index);
		}
		public void Reset_AbilitiesIndex()
		{
			GDEDataManager.ResetToDefault(_key, AbilitiesIndexKey);
			Dictionary<string, object> newDefaults;
			GDEDataManager.Get(_key, out newDefaults);
			newDefaults.TryGetInt(AbilitiesIndexKey, out _AbilitiesIndex);
		}
		public void Reset_SuffixIndex()
		{
			GDEDataManager.ResetToDefault(_key, SuffixIndexKey);
			Dictionary<string, object> newDefaults;
			GDEDataManager.Get(_key, out newDefaults);
			newDefaults.TryGetInt(SuffixIndexKey, out _SuffixIndex);
		}
		public void Reset_Desc()
		{
			GDEDataManager.ResetToDefault(_key, DescKey);
			Dictionary<string, object> newDefaults;
			GDEDataManager.Get(_key, out newDefaults);
			newDefaults.TryGetString(DescKey, out _Desc);
		}
		public void Reset_RequireRank()
		{
			GDEDataManager.ResetToDefault(_key, RequireRankKey);
			Dictionary<string, object> newDefaults;
			GDEDataManager.Get(_key, out newDefaults);
			newDefaults.TryGetIntList(RequireRankKey, out RequireRank);
		}
		public void Reset_StatRange()
		{
			GDEDataManager.ResetToDefault(_key, StatRangeKey);
			Dictionary<string, object> newDefaults;
			GDEDataManager.Get(_key, out newDefaults);
			newDefaults.TryGetFloatList(StatRangeKey, out StatRange);
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, IndexKey);
			GDEDataManager.ResetToDefault(_key, RequireRankKey);
			GDEDataManager.ResetToDefault(_key, AbilitiesIndexKey);
			GDEDataManager.ResetToDefault(_key, SuffixIndexKey);
			GDEDataManager.ResetToDefault(_key, StatRangeKey);
			GDEDataManager.ResetToDefault(_key, DescKey);
			Dictionary<string, object> newDefaults;
			GDEDataManager.Get(_key, out newDefaults);
			// LoadFromDict also runs LoadFromSavedData, so every field ends up at the manager's
			// restored values.
			LoadFromDict(_key, newDefaults);
		}
		#endregion
	}
}
