/*
 * Keeps an equipment record's fields in step with GDEDataManager, the shared store that holds each
 * item's values under a string key and field name. Scalar properties write through to the store
 * whenever their value changes. The list fields are plain public fields, so a caller must call the
 * matching Set_ method after replacing or mutating one. Loading takes values from a supplied
 * dictionary first and then overlays whatever the store has saved for the same key. Reset methods
 * restore a field's default in the store and then re-read it into the object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

namespace GameDataEditor
{
	/// <summary>
	/// Each instance is bound to one store key held in _key, which every read, write and reset here
	/// uses.
	/// </summary>
	public class GDEEquipmentData : IGDEData
	{
		/// <summary>
		/// Registering under the schema name and key makes the store track this item; ShallowClone
		/// relies on this when it builds a copy under a new key.
		/// </summary>
		public GDEEquipmentData( string key ) : base( key )
		{
			GDEDataManager.RegisterItem( this.SchemaName(), key );
		}
		
		/// <summary>
		/// These key strings name the field both in the store and in the dictionaries built by
		/// SaveToDict and read by LoadFromDict, so renaming one breaks lookups of data already
		/// stored under the old name.
		/// </summary>
		private static string	IndexKey = "Index";
		private int	_Index;
		public int Index
		{
			get
			{
				return _Index;
			}
			set
			{
				// Only a real change reaches the store; setting Index from 4 to 4 writes nothing,
				// while 4 to 5 calls SetInt with _key, "Index" and 5.
				if (_Index != value)
				{
					_Index = value;
					GDEDataManager.SetInt( _key, IndexKey, _Index );
				}
			}
		}
		
		private static string	TierKey = "Tier";
		private int	_Tier;
		public int Tier
		{
			get
			{
				return _Tier;
			}
			set
			{
				if (_Tier != value)
				{
					_Tier = value;
					GDEDataManager.SetInt( _key, TierKey, _Tier );
				}
			}
		}
		
		/// <summary>
		/// Changing this list, or assigning a new one, does not reach the store until Set_RankRange
		/// is called; the same holds for every List field below.
		/// </summary>
		public List<int> RankRange;
		private static string	RankRangeKey = "RankRange";
		
		public List<int> OptionCount;
		private static string	OptionCountKey = "OptionCount";
		
		public List<int> SuffixIdxList;
		private static string	SuffixIdxListKey = "SuffixIdxList";
		
		private static string	AbilitiesIndexKey = "AbilitiesIndex";
		private int	_AbilitiesIndex;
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
					GDEDataManager.SetInt( _key, AbilitiesIndexKey, _AbilitiesIndex );
				}
			}
		}
		
		public List<float> StatRangeNormal;
		private static string	StatRangeNormalKey = "StatRangeNormal";
		
		public List<float> StatRangeMagic;
		private static string	StatRangeMagicKey = "StatRangeMagic";
		
		public List<float> StatRangeRare;
		private static string	StatRangeRareKey = "StatRangeRare";
		
		public List<float> StatRangeUnique;
		private static string	StatRangeUniqueKey = "StatRangeUnique";
		
		private static string	DescriptionKey = "Description";
		private string	_Description;
		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string, or null when
				// the field is already null, skips the store write.
				if (_Description != value)
				{
					_Description = value;
					GDEDataManager.SetString( _key, DescriptionKey, _Description );
				}
			}
		}
		
		private static string	DescriptionENGKey = "DescriptionENG";
		private string	_DescriptionENG;
		public string DescriptionENG
		{
			get
			{
				return _DescriptionENG;
			}
			set
			{
				if (_DescriptionENG != value)
				{
					_DescriptionENG = value;
					GDEDataManager.SetString( _key, DescriptionENGKey, _DescriptionENG );
				}
			}
		}
		
		private static string	DescriptionCHNKey = "DescriptionCHN";
		private string	_DescriptionCHN;
		public string DescriptionCHN
		{
			get
			{
				return _DescriptionCHN;
			}
			set
			{
				if (_DescriptionCHN != value)
				{
					_DescriptionCHN = value;
					GDEDataManager.SetString( _key, DescriptionCHNKey, _DescriptionCHN );
				}
			}
		}
		
		private static string	UpgradeValueKey = "UpgradeValue";
		private float	_UpgradeValue;
		public float UpgradeValue
		{
			get
			{
				return _UpgradeValue;
			}
			set
			{
				// The float comparison is exact, so a value that differs only in its last bit
				// still counts as a change and is written.
				if (_UpgradeValue != value)
				{
					_UpgradeValue = value;
					GDEDataManager.SetFloat( _key, UpgradeValueKey, _UpgradeValue );
				}
			}
		}
		
		private static string	NeedPriceKey = "NeedPrice";
		private int	_NeedPrice;
		public int NeedPrice
		{
			get
			{
				return _NeedPrice;
			}
			set
			{
				if (_NeedPrice != value)
				{
					_NeedPrice = value;
					GDEDataManager.SetInt( _key, NeedPriceKey, _NeedPrice );
				}
			}
		}
		
		private static string	UpgradeMaxCntKey = "UpgradeMaxCnt";
		private int	_UpgradeMaxCnt;
		public int UpgradeMaxCnt
		{
			get
			{
				return _UpgradeMaxCnt;
			}
			set
			{
				if (_UpgradeMaxCnt != value)
				{
					_UpgradeMaxCnt = value;
					GDEDataManager.SetInt( _key, UpgradeMaxCntKey, _UpgradeMaxCnt );
				}
			}
		}
		
		#region Set Methods
		/// <summary>
		/// These methods push the current list object to the store and are the only path by which
		/// list edits are saved.
		/// </summary>
		public void Set_RankRange()
		{
			GDEDataManager.SetIntList( _key, RankRangeKey, RankRange );
		}
		
		public void Set_OptionCount()
		{
			GDEDataManager.SetIntList( _key, OptionCountKey, OptionCount );
		}
		
		public void Set_SuffixIdxList()
		{
			GDEDataManager.SetIntList( _key, SuffixIdxListKey, SuffixIdxList );
		}
		
		public void Set_StatRangeNormal()
		{
			GDEDataManager.SetFloatList( _key, StatRangeNormalKey, StatRangeNormal );
		}
		
		public void Set_StatRangeMagic()
		{
			GDEDataManager.SetFloatList( _key, StatRangeMagicKey, StatRangeMagic );
		}
		
		public void Set_StatRangeRare()
		{
			GDEDataManager.SetFloatList( _key, StatRangeRareKey, StatRangeRare );
		}
		
		public void Set_StatRangeUnique()
		{
			GDEDataManager.SetFloatList( _key, StatRangeUniqueKey, StatRangeUnique );
		}
		#endregion
		
		/// <summary>
		/// Builds a snapshot of all sixteen fields plus a schema tag, reading the public properties
		/// and list fields as they are now.
		/// </summary>
		public override Dictionary<string,object> SaveToDict()
		{
			Dictionary<string,object> dict = new Dictionary<string,object>();
			// The "_gdeSchema" entry records the schema name alongside the field values.
			dict.Add( "_gdeSchema", "Equipment" );
			// Each ToGDEDict call wraps one value under its key string, and Merge folds those
			// small dictionaries into dict.
			dict.Merge( true, Index.ToGDEDict(IndexKey), Tier.ToGDEDict(TierKey), AbilitiesIndex.ToGDEDict(AbilitiesIndexKey), NeedPrice.ToGDEDict(NeedPriceKey), UpgradeMaxCnt.ToGDEDict(UpgradeMaxCntKey), UpgradeValue.ToGDEDict(UpgradeValueKey), Description.ToGDEDict(DescriptionKey), DescriptionENG.ToGDEDict(DescriptionENGKey), DescriptionCHN.ToGDEDict(DescriptionCHNKey), RankRange.ToGDEDict(RankRangeKey), OptionCount.ToGDEDict(OptionCountKey), SuffixIdxList.ToGDEDict(SuffixIdxListKey), StatRangeNormal.ToGDEDict(StatRangeNormalKey), StatRangeMagic.ToGDEDict(StatRangeMagicKey), StatRangeRare.ToGDEDict(StatRangeRareKey), StatRangeUnique.ToGDEDict(StatRangeUniqueKey) );
			return dict;
		}
		
		/// <summary>
		/// Left empty: no field here is a reference to another item that would need rebuilding.
		/// </summary>
		public override void UpdateCustomItems( bool rebuildKeyList )
		{
		}
		
		/// <summary>
		/// Fills the backing fields straight from dict, bypassing the setters so nothing is written
		/// back to the store while loading.
		/// </summary>
		public override void LoadFromDict( string dataKey, Dictionary<string,object> dict )
		{
			_key = dataKey;
			// With no dictionary to supply defaults, the object takes its values from the store
			// alone, using its current field values as fallbacks.
			if (dict == null)
			{
				LoadFromSavedData( dataKey );
				return;
			}
			// A value read here serves only as the fallback for the LoadFromSavedData call at the
			// end, which can replace it.
			dict.TryGetInt( IndexKey, out _Index );
			dict.TryGetInt( TierKey, out _Tier );
			dict.TryGetIntList( RankRangeKey, out RankRange );
			dict.TryGetIntList( OptionCountKey, out OptionCount );
			dict.TryGetIntList( SuffixIdxListKey, out SuffixIdxList );
			dict.TryGetInt( AbilitiesIndexKey, out _AbilitiesIndex );
			dict.TryGetFloatList( StatRangeNormalKey, out StatRangeNormal );
			dict.TryGetFloatList( StatRangeMagicKey, out StatRangeMagic );
			dict.TryGetFloatList( StatRangeRareKey, out StatRangeRare );
			dict.TryGetFloatList( StatRangeUniqueKey, out StatRangeUnique );
			dict.TryGetString( DescriptionKey, out _Description );
			dict.TryGetString( DescriptionENGKey, out _DescriptionENG );
			dict.TryGetString( DescriptionCHNKey, out _DescriptionCHN );
			dict.TryGetFloat( UpgradeValueKey, out _UpgradeValue );
			dict.TryGetInt( NeedPriceKey, out _NeedPrice );
			dict.TryGetInt( UpgradeMaxCntKey, out _UpgradeMaxCnt );

			// Saved values override the dictionary; for example, if dict gives Tier 2 but the
			// store holds Tier 5 for this key, Tier ends as 5.
			LoadFromSavedData( dataKey );
		}

		/// <summary>
		/// Can also be called on its own to refresh every field from the store for dataKey.
		/// </summary>
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			// The third argument is the value kept when the store has nothing saved for this
			// field, so a field without a saved value keeps what it held.
			_Index = GDEDataManager.GetInt( _key, IndexKey, _Index );
			_Tier = GDEDataManager.GetInt( _key, TierKey, _Tier );
			RankRange = GDEDataManager.GetIntList( _key, RankRangeKey, RankRange );
			OptionCount = GDEDataManager.GetIntList( _key, OptionCountKey, OptionCount );
			SuffixIdxList = GDEDataManager.GetIntList( _key, SuffixIdxListKey, SuffixIdxList );
			_AbilitiesIndex = GDEDataManager.GetInt( _key, AbilitiesIndexKey, _AbilitiesIndex );
			StatRangeNormal = GDEDataManager.GetFloatList( _key, StatRangeNormalKey, StatRangeNormal );
			StatRangeMagic = GDEDataManager.GetFloatList( _key, StatRangeMagicKey, StatRangeMagic );
			StatRangeRare = GDEDataManager.GetFloatList( _key, StatRangeRareKey, StatRangeRare );
			StatRangeUnique = GDEDataManager.GetFloatList( _key, StatRangeUniqueKey, StatRangeUnique );
			_Description = GDEDataManager.GetString( _key, DescriptionKey, _Description );
			_DescriptionENG = GDEDataManager.GetString( _key, DescriptionENGKey, _DescriptionENG );
			_DescriptionCHN = GDEDataManager.GetString( _key, DescriptionCHNKey, _DescriptionCHN );
			_UpgradeValue = GDEDataManager.GetFloat( _key, UpgradeValueKey, _UpgradeValue );
			_NeedPrice = GDEDataManager.GetInt( _key, NeedPriceKey, _NeedPrice );
			_UpgradeMaxCnt = GDEDataManager.GetInt( _key, UpgradeMaxCntKey, _UpgradeMaxCnt );

		}

		/// <summary>
		/// Builds an independent copy registered under a fresh key, so edits to the copy are stored
		/// apart from the original.
		/// </summary>
		public GDEEquipmentData ShallowClone()
		{
			// A new GUID string gives the copy a key that no existing item uses.
			GDEEquipmentData newObj = new GDEEquipmentData(Guid.NewGuid().ToString());
			// Assigning through the setters writes each field to the store under the new key, but
			// only when it differs from the fresh object's default; an Index of 0 is therefore not
			// written.
			newObj.Index = Index;
			newObj.Tier = Tier;
			// Every list is copied into a new List so the two objects never share one list; the
			// List constructor throws on a null source, so each list field must be non-null before
			// cloning.
			newObj.RankRange = new List<int>(RankRange);
			newObj.Set_RankRange();
			newObj.OptionCount = new List<int>(OptionCount);
			newObj.Set_OptionCount();
			newObj.SuffixIdxList = new List<int>(SuffixIdxList);
			newObj.Set_SuffixIdxList();
			newObj.AbilitiesIndex = AbilitiesIndex;
			newObj.StatRangeNormal = new List<float>(StatRangeNormal);
			newObj.Set_StatRangeNormal();
			newObj.StatRangeMagic = new List<float>(StatRangeMagic);
			newObj.Set_StatRangeMagic();
			newObj.StatRangeRare = new List<float>(StatRangeRare);
			newObj.Set_StatRangeRare();
			newObj.StatRangeUnique = new List<float>(StatRangeUnique);
			newObj.Set_StatRangeUnique();
			newObj.Description = Description;
			newObj.DescriptionENG = DescriptionENG;
			newObj.DescriptionCHN = DescriptionCHN;
			newObj.UpgradeValue = UpgradeValue;
			newObj.NeedPrice = NeedPrice;
			newObj.UpgradeMaxCnt = UpgradeMaxCnt;
			return newObj;
		}

		/// <summary>
		/// Returns the same result as ShallowClone, which already copies every list into a new one.
		/// </summary>
		public GDEEquipmentData DeepClone()
		{
			var newObj = ShallowClone();
			return newObj;
		}

		/// <summary>
		/// Restores the default in the store first and then reads the field back, so the object and
		/// the store agree afterwards; the other Reset_ methods follow the same order for their own
		/// field.
		/// </summary>
		public void Reset_Index()
		{
			GDEDataManager.ResetToDefault( _key, IndexKey );
			Dictionary<string,object> dict;
			// The value is read from the item's current dictionary in the store rather than
			// cached, so it reflects the reset just made.
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( IndexKey, out _Index );
		}
		
		public void Reset_Tier()
		{
			GDEDataManager.ResetToDefault( _key, TierKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( TierKey, out _Tier );
		}
		
		public void Reset_RankRange()
		{
			GDEDataManager.ResetToDefault( _key, RankRangeKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetIntList( RankRangeKey, out RankRange );
		}
		
		public void Reset_OptionCount()
		{
			GDEDataManager.ResetToDefault( _key, OptionCountKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetIntList( OptionCountKey, out OptionCount );
		}
		
		public void Reset_SuffixIdxList()
		{
			GDEDataManager.ResetToDefault( _key, SuffixIdxListKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetIntList( SuffixIdxListKey, out SuffixIdxList );
		}
		
		public void Reset_AbilitiesIndex()
		{
			GDEDataManager.ResetToDefault( _key, AbilitiesIndexKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( AbilitiesIndexKey, out _AbilitiesIndex );
		}
		
		public void Reset_StatRangeNormal()
		{
			GDEDataManager.ResetToDefault( _key, StatRangeNormalKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloatList( StatRangeNormalKey, out StatRangeNormal );
		}
		
		public void Reset_StatRangeMagic()
		{
			GDEDataManager.ResetToDefault( _key, StatRangeMagicKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloatList( StatRangeMagicKey, out StatRangeMagic );
		}
		
		public void Reset_StatRangeRare()
		{
			GDEDataManager.ResetToDefault( _key, StatRangeRareKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloatList( StatRangeRareKey, out StatRangeRare );
		}
		
		public void Reset_StatRangeUnique()
		{
			GDEDataManager.ResetToDefault( _key, StatRangeUniqueKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloatList( StatRangeUniqueKey, out StatRangeUnique );
		}
		
		public void Reset_Description()
		{
			GDEDataManager.ResetToDefault( _key, DescriptionKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( DescriptionKey, out _Description );
		}
		
		public void Reset_DescriptionENG()
		{
			GDEDataManager.ResetToDefault( _key, DescriptionENGKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( DescriptionENGKey, out _DescriptionENG );
		}
		
		public void Reset_DescriptionCHN()
		{
			GDEDataManager.ResetToDefault( _key, DescriptionCHNKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( DescriptionCHNKey, out _DescriptionCHN );
		}
		
		public void Reset_UpgradeValue()
		{
			GDEDataManager.ResetToDefault( _key, UpgradeValueKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloat( UpgradeValueKey, out _UpgradeValue );
		}
		
		public void Reset_NeedPrice()
		{
			GDEDataManager.ResetToDefault( _key, NeedPriceKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( NeedPriceKey, out _NeedPrice );
		}
		
		public void Reset_UpgradeMaxCnt()
		{
			GDEDataManager.ResetToDefault( _key, UpgradeMaxCntKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( UpgradeMaxCntKey, out _UpgradeMaxCnt );
		}
		
		/// <summary>
		/// Resets all sixteen fields in the store before reading anything back, so the reload sees
		/// every default at once.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, IndexKey );
			GDEDataManager.ResetToDefault( _key, TierKey );
			GDEDataManager.ResetToDefault( _key, RankRangeKey );
			GDEDataManager.ResetToDefault( _key, OptionCountKey );
			GDEDataManager.ResetToDefault( _key, SuffixIdxListKey );
			GDEDataManager.ResetToDefault( _key, AbilitiesIndexKey );
			GDEDataManager.ResetToDefault( _key, StatRangeNormalKey );
			GDEDataManager.ResetToDefault( _key, StatRangeMagicKey );
			GDEDataManager.ResetToDefault( _key, StatRangeRareKey );
			GDEDataManager.ResetToDefault( _key, StatRangeUniqueKey );
			GDEDataManager.ResetToDefault( _key, DescriptionKey );
			GDEDataManager.ResetToDefault( _key, DescriptionENGKey );
			GDEDataManager.ResetToDefault( _key, DescriptionCHNKey );
			GDEDataManager.ResetToDefault( _key, UpgradeValueKey );
			GDEDataManager.ResetToDefault( _key, NeedPriceKey );
			GDEDataManager.ResetToDefault( _key, UpgradeMaxCntKey );
			Dictionary<string,object> dict;
			// Reloading through LoadFromDict refreshes every field, including the lists, in one
			// pass; if no dictionary comes back, LoadFromDict falls back to the saved values.
			GDEDataManager.Get( _key, out dict );
			LoadFromDict( _key, dict );
		}
		
	}
}
