/*
 * Keeps one "Bldg" record of eight ints, four floats and three strings in cached fields that
 * mirror the values GDEDataManager holds under this item's key. Setters push a changed value to
 * the manager immediately. LoadFromDict takes values from a dictionary and then overlays the
 * manager's saved values, using the dictionary values as fallbacks, and SaveToDict goes the other
 * way, producing a dictionary tagged with the schema name. Per-field Reset methods and ResetAll
 * restore manager defaults and re-read the fields. ShallowClone and DeepClone produce the same
 * independent copy under a new GUID key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	public class GDEBldgData : IGDEData
	{
		// Constructor
		public GDEBldgData( string key ) : base( key )
		{
			// Register this item with its schema; if the schema doesn't yet exist, create it and register it
			GDEDataManager.RegisterItem( this.SchemaName(), key );
		}

		// Initial values
		private int _Index;
		/// <summary>
		/// Each of the fifteen fields has its own property, dictionary entry, saved-data read,
		/// Reset method and static key, so a new field needs an entry in all of them.
		/// </summary>
		private int _RequiredHallLv;
		private int _UpgradeCnt;
		private int _Time;
		private int _NeedGold;
		private int _NeedWood;
		private int _NeedJewel;
		private int _NeedStone;
		private float _UpgradeVal;
		private float _MagnifyTime;
		private float _MagnifyGold;
		private float _MagnifyRes;
		private string _IndexName;
		private string _BldgType;
		private string _Type;

		// Properties
		public int Index
		{
			get { return _Index; }
			set { 
				// As in every setter here, the manager is written only when the new value differs,
				// so reassigning the current value causes no SetInt call.
				if( _Index != value )
				{
					_Index = value;
					GDEDataManager.SetInt( _key, IndexKey, _Index ); 
				}
			}
		}

		public int RequiredHallLv
		{
			get { return _RequiredHallLv; }
			set { 
				if( _RequiredHallLv != value )
				{
					_RequiredHallLv = value;
					GDEDataManager.SetInt( _key, RequiredHallLvKey, _RequiredHallLv ); 
				}
			}
		}

		public int UpgradeCnt
		{
			get { return _UpgradeCnt; }
			set { 
				if( _UpgradeCnt != value )
				{
					_UpgradeCnt = value;
					GDEDataManager.SetInt( _key, UpgradeCntKey, _UpgradeCnt ); 
				}
			}
		}

		/// <summary>
		/// Inside this class the simple name Time refers to this property, so Unity's Time class
		/// must be written as UnityEngine.Time here.
		/// </summary>
		public int Time
		{
			get { return _Time; }
			set { 
				if( _Time != value )
				{
					_Time = value;
					GDEDataManager.SetInt( _key, TimeKey, _Time ); 
				}
			}
		}

		public int NeedGold
		{
			get { return _NeedGold; }
			set { 
				if( _NeedGold != value )
				{
					_NeedGold = value;
					GDEDataManager.SetInt( _key, NeedGoldKey, _NeedGold ); 
				}
			}
		}

		public int NeedWood
		{
			get { return _NeedWood; }
			set { 
				if( _NeedWood != value )
				{
					_NeedWood = value;
					GDEDataManager.SetInt( _key, NeedWoodKey, _NeedWood ); 
				}
			}
		}

		public int NeedJewel
		{
			get { return _NeedJewel; }
			set { 
				if( _NeedJewel != value )
				{
					_NeedJewel = value;
					GDEDataManager.SetInt( _key, NeedJewelKey, _NeedJewel ); 
				}
			}
		}

		public int NeedStone
		{
			get { return _NeedStone; }
			set { 
				if( _NeedStone != value )
				{
					_NeedStone = value;
					GDEDataManager.SetInt( _key, NeedStoneKey, _NeedStone ); 
				}
			}
		}

		public float UpgradeVal
		{
			get { return _UpgradeVal; }
			set { 
				// Floats are compared exactly, so even a tiny difference counts as a change; NaN
				// never equals itself, so assigning NaN always calls SetFloat.
				if( _UpgradeVal != value )
				{
					_UpgradeVal = value;
					GDEDataManager.SetFloat( _key, UpgradeValKey, _UpgradeVal ); 
				}
			}
		}

		public float MagnifyTime
		{
			get { return _MagnifyTime; }
			set { 
				if( _MagnifyTime != value )
				{
					_MagnifyTime = value;
					GDEDataManager.SetFloat( _key, MagnifyTimeKey, _MagnifyTime ); 
				}
			}
		}

		public float MagnifyGold
		{
			get { return _MagnifyGold; }
			set { 
				if( _MagnifyGold != value )
				{
					_MagnifyGold = value;
					GDEDataManager.SetFloat( _key, MagnifyGoldKey, _MagnifyGold ); 
				}
			}
		}

		public float MagnifyRes
		{
			get { return _MagnifyRes; }
			set { 
				if( _MagnifyRes != value )
				{
					_MagnifyRes = value;
					GDEDataManager.SetFloat( _key, MagnifyResKey, _MagnifyRes ); 
				}
			}
		}

		public string IndexName
		{
			get { return _IndexName; }
			set { 
				// Strings compare by value, so an equal string from another instance is skipped,
				// while null to "" counts as a change.
				if( _IndexName != value )
				{
					_IndexName = value;
					GDEDataManager.SetString( _key, IndexNameKey, _IndexName ); 
				}
			}
		}

		public string BldgType
		{
			get { return _BldgType; }
			set { 
				if( _BldgType != value )
				{
					_BldgType = value;
					GDEDataManager.SetString( _key, BldgTypeKey, _BldgType ); 
				}
			}
		}

		/// <summary>
		/// Within this class Type names this property, so System.Type would need its full name.
		/// </summary>
		public string Type
		{
			get { return _Type; }
			set { 
				if( _Type != value )
				{
					_Type = value;
					GDEDataManager.SetString( _key, TypeKey, _Type ); 
				}
			}
		}

		// Save data locally
		public override Dictionary<string,object> SaveToDict()
		{
			Dictionary<string,object> gdeDict = new Dictionary<string,object>();
			// The schema tag goes in first, and then each field becomes its own entry through
			// ToGDEDict with its matching static key.
			gdeDict.Add("_gdeSchema", "Bldg");
			gdeDict.Merge( true, Index.ToGDEDict(IndexKey));
			gdeDict.Merge( true, RequiredHallLv.ToGDEDict(RequiredHallLvKey));
			gdeDict.Merge( true, UpgradeCnt.ToGDEDict(UpgradeCntKey));
			gdeDict.Merge( true, Time.ToGDEDict(TimeKey));
			gdeDict.Merge( true, NeedGold.ToGDEDict(NeedGoldKey));
			gdeDict.Merge( true, NeedWood.ToGDEDict(NeedWoodKey));
			gdeDict.Merge( true, NeedJewel.ToGDEDict(NeedJewelKey));
			gdeDict.Merge( true, NeedStone.ToGDEDict(NeedStoneKey));
			gdeDict.Merge( true, UpgradeVal.ToGDEDict(UpgradeValKey));
			gdeDict.Merge( true, MagnifyTime.ToGDEDict(MagnifyTimeKey));
			gdeDict.Merge( true, MagnifyGold.ToGDEDict(MagnifyGoldKey));
			gdeDict.Merge( true, MagnifyRes.ToGDEDict(MagnifyResKey));
			gdeDict.Merge( true, IndexName.ToGDEDict(IndexNameKey));
			gdeDict.Merge( true, BldgType.ToGDEDict(BldgTypeKey));
			gdeDict.Merge( true, Type.ToGDEDict(TypeKey));
			return gdeDict;
		}
		/// <summary>
		/// Left empty because every field is an int, float or string, and the load methods handle
		/// these directly.
		/// </summary>
		public override void UpdateCustomItems( bool rebuildKeyList ) {}

		// Update the object's properties from dict; if a value doesn't exist, load the value from the binary file
		public override void LoadFromDict( string dataKey, Dictionary<string,object> dict ) 
		{
			_key = dataKey;

			// Build appropriately if dict is missing for some reason
			if( dict == null )
			{
				// With no dictionary the current field values are the only fallbacks for the
				// saved-data read.
				LoadFromSavedData( dataKey ); 
				return;
			}

			// The out parameters make every TryGet call assign its field even when dict lacks the
			// key.
			dict.TryGetInt( IndexKey, out _Index);
			dict.TryGetInt( RequiredHallLvKey, out _RequiredHallLv);
			dict.TryGetInt( UpgradeCntKey, out _UpgradeCnt);
			dict.TryGetInt( TimeKey, out _Time);
			dict.TryGetInt( NeedGoldKey, out _NeedGold);
			dict.TryGetInt( NeedWoodKey, out _NeedWood);
			dict.TryGetInt( NeedJewelKey, out _NeedJewel);
			dict.TryGetInt( NeedStoneKey, out _NeedStone);
			dict.TryGetFloat( UpgradeValKey, out _UpgradeVal);
			dict.TryGetFloat( MagnifyTimeKey, out _MagnifyTime);
			dict.TryGetFloat( MagnifyGoldKey, out _MagnifyGold);
			dict.TryGetFloat( MagnifyResKey, out _MagnifyRes);
			dict.TryGetString( IndexNameKey, out _IndexName);
			dict.TryGetString( BldgTypeKey, out _BldgType);
			dict.TryGetString( TypeKey, out _Type);
			// Saved values are read last with the dictionary values as fallbacks, so a value
			// already saved for this key takes precedence over the one in dict.
			LoadFromSavedData( dataKey );
		}

		// Update the object's properties using the saved data; if the saved value doesn't exist, use the default
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			// The current field value is the third argument, so whatever was loaded before this
			// call becomes the fallback when the key has no saved value.
			_Index = GDEDataManager.GetInt( _key, IndexKey, _Index );
			_RequiredHallLv = GDEDataManager.GetInt( _key, RequiredHallLvKey, _RequiredHallLv );
			_UpgradeCnt = GDEDataManager.GetInt( _key, UpgradeCntKey, _UpgradeCnt );
			_Time = GDEDataManager.GetInt( _key, TimeKey, _Time );
			_NeedGold = GDEDataManager.GetInt( _key, NeedGoldKey, _NeedGold );
			_NeedWood = GDEDataManager.GetInt( _key, NeedWoodKey, _NeedWood );
			_NeedJewel = GDEDataManager.GetInt( _key, NeedJewelKey, _NeedJewel );
			_NeedStone = GDEDataManager.GetInt( _key, NeedStoneKey, _NeedStone );
			_UpgradeVal = GDEDataManager.GetFloat( _key, UpgradeValKey, _UpgradeVal );
			_MagnifyTime = GDEDataManager.GetFloat( _key, MagnifyTimeKey, _MagnifyTime );
			_MagnifyGold = GDEDataManager.GetFloat( _key, MagnifyGoldKey, _MagnifyGold );
			_MagnifyRes = GDEDataManager.GetFloat( _key, MagnifyResKey, _MagnifyRes );
			_IndexName = GDEDataManager.GetString( _key, IndexNameKey, _IndexName );
			_BldgType = GDEDataManager.GetString( _key, BldgTypeKey, _BldgType );
			_Type = GDEDataManager.GetString( _key, TypeKey, _Type );

		}

		// Clone this object with new key
		public GDEBldgData ShallowClone()
		{
			string newKey = Guid.NewGuid().ToString();
			// Registration with the new key happens in the constructor before the initializer's
			// setters run, so only values that differ from the fresh fields (0, 0f, null) are
			// written; a source MagnifyGold of 0f, for example, produces no SetFloat call.
			GDEBldgData retVal = new GDEBldgData( newKey ) 
			{ 
				Index = this.Index,
				RequiredHallLv = this.RequiredHallLv,
				UpgradeCnt = this.UpgradeCnt,
				Time = this.Time,
				NeedGold = this.NeedGold,
				NeedWood = this.NeedWood,
				NeedJewel = this.NeedJewel,
				NeedStone = this.NeedStone,
				UpgradeVal = this.UpgradeVal,
				MagnifyTime = this.MagnifyTime,
				MagnifyGold = this.MagnifyGold,
				MagnifyRes = this.MagnifyRes,
				IndexName = this.IndexName,
				BldgType = this.BldgType,
				Type = this.Type,
			};
			return retVal;
		}
		public GDEBldgData DeepClone()
		{
			// Deep clone same as shallow clone for these properties
			GDEBldgData retVal = ShallowClone();
			// Every field is a number or an immutable string, so the shallow copy already shares
			// no mutable state with the original.
			return retVal;
		}

		// Reset to default value in binary
		public void Reset_Index()
		{
			// One key is reset, then the item's dictionary is fetched and only _Index is re-read,
			// so other cached fields keep their values.
			GDEDataManager.ResetToDefault( _key, IndexKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( IndexKey, out _Index );
		}
		public void Reset_RequiredHallLv()
		{
			GDEDataManager.ResetToDefault( _key, RequiredHallLvKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( RequiredHallLvKey, out _RequiredHallLv );
		}
		public void Reset_UpgradeCnt()
		{
			GDEDataManager.ResetToDefault( _key, UpgradeCntKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( UpgradeCntKey, out _UpgradeCnt );
		}
		public void Reset_Time()
		{
			GDEDataManager.ResetToDefault( _key, TimeKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( TimeKey, out _Time );
		}
		public void Reset_NeedGold()
		{
			GDEDataManager.ResetToDefault( _key, NeedGoldKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( NeedGoldKey, out _NeedGold );
		}
		public void Reset_NeedWood()
		{
			GDEDataManager.ResetToDefault( _key, NeedWoodKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( NeedWoodKey, out _NeedWood );
		}
		public void Reset_NeedJewel()
		{
			GDEDataManager.ResetToDefault( _key, NeedJewelKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( NeedJewelKey, out _NeedJewel );
		}
		public void Reset_NeedStone()
		{
			GDEDataManager.ResetToDefault( _key, NeedStoneKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( NeedStoneKey, out _NeedStone );
		}
		public void Reset_UpgradeVal()
		{
			GDEDataManager.ResetToDefault( _key, UpgradeValKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			// Float fields follow the same reset pattern, with the value re-read through
			// TryGetFloat.
			dict.TryGetFloat( UpgradeValKey, out _UpgradeVal );
		}
		public void Reset_MagnifyTime()
		{
			GDEDataManager.ResetToDefault( _key, MagnifyTimeKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloat( MagnifyTimeKey, out _MagnifyTime );
		}
		public void Reset_MagnifyGold()
		{
			GDEDataManager.ResetToDefault( _key, MagnifyGoldKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloat( MagnifyGoldKey, out _MagnifyGold );
		}
		public void Reset_MagnifyRes()
		{
			GDEDataManager.ResetToDefault( _key, MagnifyResKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetFloat( MagnifyResKey, out _MagnifyRes );
		}
		public void Reset_IndexName()
		{
			GDEDataManager.ResetToDefault( _key, IndexNameKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( IndexNameKey, out _IndexName );
		}
		public void Reset_BldgType()
		{
			GDEDataManager.ResetToDefault( _key, BldgTypeKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( BldgTypeKey, out _BldgType );
		}
		public void Reset_Type()
		{
			GDEDataManager.ResetToDefault( _key, TypeKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( TypeKey, out _Type );
		}

		public void ResetAll()
		{
			// The reset order differs from the declaration order, but all fifteen keys are listed,
			// so every field is covered before the single fetch below.
			GDEDataManager.ResetToDefault( _key, IndexKey );
			GDEDataManager.ResetToDefault( _key, IndexNameKey );
			GDEDataManager.ResetToDefault( _key, BldgTypeKey );
			GDEDataManager.ResetToDefault( _key, TypeKey );
			GDEDataManager.ResetToDefault( _key, RequiredHallLvKey );
			GDEDataManager.ResetToDefault( _key, UpgradeCntKey );
			GDEDataManager.ResetToDefault( _key, UpgradeValKey );
			GDEDataManager.ResetToDefault( _key, TimeKey );
			GDEDataManager.ResetToDefault( _key, MagnifyTimeKey );
			GDEDataManager.ResetToDefault( _key, NeedGoldKey );
			GDEDataManager.ResetToDefault( _key, MagnifyGoldKey );
			GDEDataManager.ResetToDefault( _key, NeedWoodKey );
			GDEDataManager.ResetToDefault( _key, NeedJewelKey );
			GDEDataManager.ResetToDefault( _key, MagnifyResKey );
			GDEDataManager.ResetToDefault( _key, NeedStoneKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			// Reloading through LoadFromDict re-reads every field from the fetched dictionary and
			// then from saved data; a null dictionary takes the saved-data-only branch.
			LoadFromDict( _key, dict );
		}

		// Keys (made static to avoid repeated allocations)
		static string IndexKey = "Index";
		/// <summary>
		/// These strings name each field for the Set/Get calls, the dictionary entries and the
		/// resets, so changing one moves where that field is stored and read.
		/// </summary>
		static string RequiredHallLvKey = "RequiredHallLv";
		static string UpgradeCntKey = "UpgradeCnt";
		static string TimeKey = "Time";
		static string NeedGoldKey = "NeedGold";
		static string NeedWoodKey = "NeedWood";
		static string NeedJewelKey = "NeedJewel";
		static string NeedStoneKey = "NeedStone";
		static string UpgradeValKey = "UpgradeVal";
		static string MagnifyTimeKey = "MagnifyTime";
		static string MagnifyGoldKey = "MagnifyGold";
		static string MagnifyResKey = "MagnifyRes";
		static string IndexNameKey = "IndexName";
		static string BldgTypeKey = "BldgType";
		static string TypeKey = "Type";
	}
}
