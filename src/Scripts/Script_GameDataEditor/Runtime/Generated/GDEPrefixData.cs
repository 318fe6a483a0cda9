/*
 * Holds one keyed "Prefix" record of three ints, four strings and two number lists, and mirrors it
 * into GDEDataManager under that key. Scalar properties write through to the manager on each
 * change. The RequireRank and StatRange list fields are stored only by their Set_ methods. Loading
 * takes two steps: LoadFromDict copies a dict's values into the backing fields, then
 * LoadFromSavedData replaces any that the manager holds saved values for. SaveToDict produces a
 * dict that carries the "Prefix" schema tag. The Reset methods put one or all fields back to the
 * manager's defaults and reload them, and ShallowClone copies everything into a new record keyed
 * by a fresh Guid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

namespace GameDataEditor
{
	public class GDEPrefixData : IGDEData
	{
		#region General Keys
		/// <summary>
		/// Names under which each field is stored in the manager and in dicts; a name changed here
		/// must still match the stored data, or loads fall back to current values.
		/// </summary>
		private static string IndexKey = "Index";
		private static string AbilitiesIndexKey = "AbilitiesIndex";
		private static string SuffixTargetIndexKey = "SuffixTargetIndex";
		private static string PrefixKorKey = "PrefixKor";
		private static string PrefixEngKey = "PrefixEng";
		private static string PrefixChnKey = "PrefixChn";
		private static string DisplayScriptKey = "DisplayScript";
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
				// Skips the manager call when the value is unchanged, so repeated assignment of
				// the same Index causes no write.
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

		private int _SuffixTargetIndex;
		public int SuffixTargetIndex
		{
			get
			{
				return _SuffixTargetIndex;
			}
			set
			{
				if (_SuffixTargetIndex != value)
				{
					_SuffixTargetIndex = value;
					GDEDataManager.SetInt(_key, SuffixTargetIndexKey, _SuffixTargetIndex);
				}
			}
		}

		private string _PrefixKor;
		public string PrefixKor
		{
			get
			{
				return _PrefixKor;
			}
			set
			{
				// Uses string inequality, so a null and an empty string count as different and
				// storing either replaces the other.
				if (_PrefixKor != value)
				{
					_PrefixKor = value;
					GDEDataManager.SetString(_key, PrefixKorKey, _PrefixKor);
				}
			}
		}

		private string _PrefixEng;
		public string PrefixEng
		{
			get
			{
				return _PrefixEng;
			}
			set
			{
				if (_PrefixEng != value)
				{
					_PrefixEng = value;
					GDEDataManager.SetString(_key, PrefixEngKey, _PrefixEng);
				}
			}
		}

		private string _PrefixChn;
		public string PrefixChn
		{
			get
			{
				return _PrefixChn;
			}
			set
			{
				if (_PrefixChn != value)
				{
					_PrefixChn = value;
					GDEDataManager.SetString(_key, PrefixChnKey, _PrefixChn);
				}
			}
		}

		private string _DisplayScript;
		public string DisplayScript
		{
			get
			{
				return _DisplayScript;
			}
			set
			{
				if (_DisplayScript != value)
				{
					_DisplayScript = value;
					GDEDataManager.SetString(_key, DisplayScriptKey, _DisplayScript);
				}
			}
		}

		/// <summary>
		/// A public field with no write-through: after adding to or replacing this list, call
		/// Set_RequireRank or the manager keeps the old list.
		/// </summary>
		public List<int> RequireRank;

		public List<float> StatRange;

		#endregion
		public GDEPrefixData(string key) : base(key)
		{
			// Registration happens in the constructor, so ShallowClone's new instance is
			// registered before any of its fields are set.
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
			// The schema tag goes in first, and each field's own dict is then merged in under its
			// key.
			dict.Add("_gdeSchema", "Prefix");
			dict.Merge(true, Index.ToGDEDict(IndexKey));
			dict.Merge(true, AbilitiesIndex.ToGDEDict(AbilitiesIndexKey));
			dict.Merge(true, SuffixTargetIndex.ToGDEDict(SuffixTargetIndexKey));
			dict.Merge(true, PrefixKor.ToGDEDict(PrefixKorKey));
			dict.Merge(true, PrefixEng.ToGDEDict(PrefixEngKey));
			dict.Merge(true, PrefixChn.ToGDEDict(PrefixChnKey));
			dict.Merge(true, DisplayScript.ToGDEDict(DisplayScriptKey));
			dict.Merge(true, RequireRank.ToGDEDict(RequireRankKey));
			dict.Merge(true, StatRange.ToGDEDict(StatRangeKey));
			return dict;
		}

		/// <summary>
		/// Left empty, as none of this class's fields hold other data items.
		/// </summary>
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
			
			// Fills backing fields directly, so loading does not trigger the setters' writes back
			// to the manager.
			dict.TryGetInt(IndexKey, out _Index);
			dict.TryGetInt(AbilitiesIndexKey, out _AbilitiesIndex);
			dict.TryGetInt(SuffixTargetIndexKey, out _SuffixTargetIndex);
			dict.TryGetString(PrefixKorKey, out _PrefixKor);
			dict.TryGetString(PrefixEngKey, out _PrefixEng);
			dict.TryGetString(PrefixChnKey, out _PrefixChn);
			dict.TryGetString(DisplayScriptKey, out _DisplayScript);
			dict.TryGetIntList(RequireRankKey, out RequireRank);
			dict.TryGetFloatList(StatRangeKey, out StatRange);

			// Load from saved values (will override anything loaded from the dict)
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			// Update this instance's key
			_key = dataKey;
			
			// Each Get passes the value just read from the dict as its fallback, e.g. with dict
			// Index 3 and no saved Index, _Index stays 3, while a saved Index 5 makes it 5.
			_Index = GDEDataManager.GetInt(_key, IndexKey, _Index);
			_AbilitiesIndex = GDEDataManager.GetInt(_key, AbilitiesIndexKey, _AbilitiesIndex);
			_SuffixTargetIndex = GDEDataManager.GetInt(_key, SuffixTargetIndexKey, _SuffixTargetIndex);
			_PrefixKor = GDEDataManager.GetString(_key, PrefixKorKey, _PrefixKor);
			_PrefixEng = GDEDataManager.GetString(_key, PrefixEngKey, _PrefixEng);
			_PrefixChn = GDEDataManager.GetString(_key, PrefixChnKey, _PrefixChn);
			_DisplayScript = GDEDataManager.GetString(_key, DisplayScriptKey, _DisplayScript);
			RequireRank = GDEDataManager.GetIntList(_key, RequireRankKey, RequireRank);
			StatRange = GDEDataManager.GetFloatList(_key, StatRangeKey, StatRange);
		}
		#endregion
		#region Clone Functions
		/// <summary>
		/// Scalars are copied through the clone's setters, which write only values differing from
		/// the fresh instance's defaults (0 or null), so an empty source field adds nothing to the
		/// clone's stored data.
		/// </summary>
		public GDEPrefixData ShallowClone()
		{
			// Generate new keys
			string newKey = Guid.NewGuid().ToString();

			// Construct clone as new type with new keys
			var clone = new GDEPrefixData(newKey);

			// Copy fields
			clone.Index = this.Index;
			clone.AbilitiesIndex = this.AbilitiesIndex;
			clone.SuffixTargetIndex = this.SuffixTargetIndex;
			clone.PrefixKor = this.PrefixKor;
			clone.PrefixEng = this.PrefixEng;
			clone.PrefixChn = this.PrefixChn;
			clone.DisplayScript = this.DisplayScript;
			// Each list is copied into a new List, then stored by its Set_ method, since list
			// fields have no write-through; a null source list makes the constructor throw.
			clone.RequireRank = new List<int>(this.RequireRank);
			clone.Set_RequireRank();
			clone.StatRange = new List<float>(this.StatRange);
			clone.Set_StatRange();

			return clone;
		}
		
		/// <summary>
		/// Gives the same result as ShallowClone, whose lists are already separate copies.
		/// </summary>
		public GDEPrefixData DeepClone() 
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
			// ResetToDefault changes only the manager's value; the backing field is re-read from
			// the key's whole dict, bypassing the setter so nothing is written again.
			newDefaults.TryGetInt(IndexKey, out _Index);
		}
		public void Reset_AbilitiesIndex()
		{
			GDEDataManager.ResetToDefault(_key, AbilitiesIndexKey);
			Dictionary<string, object> newDefaults;
			GDEDataManager.Get(_key, out newDefaults);
			newDefaults.TryGetInt(AbilitiesIndexKey, out _AbilitiesIndex);
		}
		public void Reset_SuffixTargetIndex()
		{
			GDEDataManager.ResetToDefault(_key, SuffixTargetIndexKey);
			Dictionary<string, object> newDefaults;
			GDEDataManager.Get(_key, out newDefaults);
			newDefaults.TryGetInt(SuffixTargetIndexKey, out _SuffixTargetIndex);
		}
		public void Reset_PrefixKor()
		{
			GDEDataManager.ResetToDefault(_key, PrefixKorKey);
			Dictionary<string, object> newDefaults;
			GDEDataManager.Get(_key, out newDefaults);
			newDefaults.TryGetString(PrefixKorKey, out _PrefixKor);
		}
		public void Reset_PrefixEng()
		{
			GDEDataManager.ResetToDefault(_key, PrefixEngKey);
			Dictionary<string, object> newDefaults;
			GDEDataManager.Get(_key, out newDefaults);
			newDefaults.TryGetString(PrefixEngKey, out _PrefixEng);
		}
		public void Reset_PrefixChn()
		{
			GDEDataManager.ResetToDefault(_key, PrefixChnKey);
			Dictionary<string, object> newDefaults;
			GDEDataManager.Get(_key, out newDefaults);
			newDefaults.TryGetString(PrefixChnKey, out _PrefixChn);
		}
		public void Reset_DisplayScript()
		{
			GDEDataManager.ResetToDefault(_key, DisplayScriptKey);
			Dictionary<string, object> newDefaults;
			GDEDataManager.Get(_key, out newDefaults);
			newDefaults.TryGetString(DisplayScriptKey, out _DisplayScript);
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
			// All keys are reset before the single reload below, so their order here does not
			// matter.
			GDEDataManager.ResetToDefault(_key, IndexKey);
			GDEDataManager.ResetToDefault(_key, PrefixKorKey);
			GDEDataManager.ResetToDefault(_key, PrefixEngKey);
			GDEDataManager.ResetToDefault(_key, PrefixChnKey);
			GDEDataManager.ResetToDefault(_key, RequireRankKey);
			GDEDataManager.ResetToDefault(_key, AbilitiesIndexKey);
			GDEDataManager.ResetToDefault(_key, SuffixTargetIndexKey);
			GDEDataManager.ResetToDefault(_key, StatRangeKey);
			GDEDataManager.ResetToDefault(_key, DisplayScriptKey);
			Dictionary<string, object> newDefaults;
			GDEDataManager.Get(_key, out newDefaults);
			// Reloading through LoadFromDict also calls LoadFromSavedData, leaving every field at
			// the manager's restored values.
			LoadFromDict(_key, newDefaults);
		}
		#endregion
	}
}
