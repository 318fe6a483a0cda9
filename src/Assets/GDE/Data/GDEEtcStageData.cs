/*
 * Holds one EtcStage record of seven integers and five integer lists under a data key and mirrors
 * it into GDEDataManager. The constructor registers the key under this.SchemaName(). Integer
 * property setters write through to the manager, but the lists are plain public fields that reach
 * the manager only through the matching Set_ method. LoadFromDict takes values from a dictionary
 * first, then lets LoadFromSavedData read each field again from the manager. The Reset_ methods
 * restore a stored default and then copy it back into the field, and SaveToDict emits a dictionary
 * tagged with the "EtcStage" schema.
 */
#region Header
using System.Collections.Generic;
using System;

#endregion // Header

namespace GameDataEditor
{
	public class GDEEtcStageData : IGDEData
	{
		#region Members

		/// <summary>
		/// Each static key string names one field both in GDEDataManager and in the dictionaries
		/// read by LoadFromDict and built by SaveToDict, so renaming one moves where that value is
		/// stored and found.
		/// </summary>
		static string IndexKey = "Index";
		private int _Index;
		static string BaseStaminaKey = "BaseStamina";
		private int _BaseStamina;
		static string TimeStaminaKey = "TimeStamina";
		private int _TimeStamina;
		static string EnergyAddCntKey = "EnergyAddCnt";
		private int _EnergyAddCnt;
		static string NeedBossStaminaKey = "NeedBossStamina";
		private int _NeedBossStamina;
		static string NeedIFStaminaKey = "NeedIFStamina";
		private int _NeedIFStamina;
		static string IfStoneRewardKey = "IfStoneReward";
		private int _IfStoneReward;
		static string NeedStageStaminaKey = "NeedStageStamina";
		/// <summary>
		/// The list fields have no setter hook, so Add, Remove or reassignment stays in memory
		/// until the matching Set_ method runs. This holds for all five lists.
		/// </summary>
		public List<int> NeedStageStamina;

		static string NeedStarListKey = "NeedStarList";
		public List<int> NeedStarList;

		static string StarBoxListKey = "StarBoxList";
		public List<int> StarBoxList;

		static string StarBoxList2Key = "StarBoxList2";
		public List<int> StarBoxList2;

		static string StarBoxList3Key = "StarBoxList3";
		public List<int> StarBoxList3;

		#endregion // Members
		#region Constructors

		/// <summary>
		/// Registration happens on every construction, including each clone made by ShallowClone
		/// with a new GUID key, so each new instance adds an entry to GDEDataManager.
		/// </summary>
		public GDEEtcStageData( string key ) 
			: base( key )
		{
			GDEDataManager.RegisterItem( this.SchemaName(), key );
		}

		#endregion // Constructors
		#region Properties

		public int Index
		{
			get { return _Index; }
			set
			{
				// The inequality check means assigning the value already held makes no SetInt
				// call. On a new object the field starts at 0, so assigning 0 writes nothing and
				// assigning 7 writes 7. The other integer properties use the same pattern.
				if ( _Index != value )
				{
					_Index = value;
					GDEDataManager.SetInt( _key, IndexKey, _Index );
				}
			}
		}
		public int BaseStamina
		{
			get { return _BaseStamina; }
			set
			{
				if ( _BaseStamina != value )
				{
					_BaseStamina = value;
					GDEDataManager.SetInt( _key, BaseStaminaKey, _BaseStamina );
				}
			}
		}
		public int TimeStamina
		{
			get { return _TimeStamina; }
			set
			{
				if ( _TimeStamina != value )
				{
					_TimeStamina = value;
					GDEDataManager.SetInt( _key, TimeStaminaKey, _TimeStamina );
				}
			}
		}
		public int EnergyAddCnt
		{
			get { return _EnergyAddCnt; }
			set
			{
				if ( _EnergyAddCnt != value )
				{
					_EnergyAddCnt = value;
					GDEDataManager.SetInt( _key, EnergyAddCntKey, _EnergyAddCnt );
				}
			}
		}
		public int NeedBossStamina
		{
			get { return _NeedBossStamina; }
			set
			{
				if ( _NeedBossStamina != value )
				{
					_NeedBossStamina = value;
					GDEDataManager.SetInt( _key, NeedBossStaminaKey, _NeedBossStamina );
				}
			}
		}
		public int NeedIFStamina
		{
			get { return _NeedIFStamina; }
			set
			{
				if ( _NeedIFStamina != value )
				{
					_NeedIFStamina = value;
					GDEDataManager.SetInt( _key, NeedIFStaminaKey, _NeedIFStamina );
				}
			}
		}
		public int IfStoneReward
		{
			get { return _IfStoneReward; }
			set
			{
				if ( _IfStoneReward != value )
				{
					_IfStoneReward = value;
					GDEDataManager.SetInt( _key, IfStoneRewardKey, _IfStoneReward );
				}
			}
		}

		#endregion // Properties
		#region Setters

		/// <summary>
		/// Pushes the whole current list to GDEDataManager. For example, NeedStageStamina.Add(5) is
		/// stored only once this is called. The other four Set_ methods work the same way for their
		/// own list.
		/// </summary>
		public void Set_NeedStageStamina()
		{
			GDEDataManager.SetIntList( _key, NeedStageStaminaKey, NeedStageStamina );
		}
		public void Set_NeedStarList()
		{
			GDEDataManager.SetIntList( _key, NeedStarListKey, NeedStarList );
		}
		public void Set_StarBoxList()
		{
			GDEDataManager.SetIntList( _key, StarBoxListKey, StarBoxList );
		}
		public void Set_StarBoxList2()
		{
			GDEDataManager.SetIntList( _key, StarBoxList2Key, StarBoxList2 );
		}
		public void Set_StarBoxList3()
		{
			GDEDataManager.SetIntList( _key, StarBoxList3Key, StarBoxList3 );
		}

		#endregion // Setters
		#region Save

		/// <summary>
		/// Reads the properties and list fields directly, so the result reflects in-memory state,
		/// including list edits that no Set_ call has pushed.
		/// </summary>
		public override Dictionary< string, object > SaveToDict() 
		{
			var dict = new Dictionary< string, object >();

			// Set schema 
			dict.Add( "_gdeSchema", "EtcStage" );

			// Add all variables
			dict.Merge( true, 
			    Index.ToGDEDict( IndexKey ),
			    BaseStamina.ToGDEDict( BaseStaminaKey ),
			    TimeStamina.ToGDEDict( TimeStaminaKey ),
			    EnergyAddCnt.ToGDEDict( EnergyAddCntKey ),
			    NeedBossStamina.ToGDEDict( NeedBossStaminaKey ),
			    NeedIFStamina.ToGDEDict( NeedIFStaminaKey ),
			    IfStoneReward.ToGDEDict( IfStoneRewardKey ),
			    NeedStageStamina.ToGDEDict(NeedStageStaminaKey),
			    NeedStarList.ToGDEDict(NeedStarListKey),
			    StarBoxList.ToGDEDict(StarBoxListKey),
			    StarBoxList2.ToGDEDict(StarBoxList2Key),
			    StarBoxList3.ToGDEDict(StarBoxList3Key)
			);

			return dict;
		}

		#endregion // Save
		#region Load

		/// <summary>
		/// Does nothing for this schema, and rebuildKeyList is ignored.
		/// </summary>
		public override void UpdateCustomItems( bool rebuildKeyList )
		{
		}

		/// <summary>
		/// Dictionary values are loaded first, then LoadFromSavedData passes each field as the
		/// third argument of its Get call. That is how the manager's view and the dictionary's view
		/// are combined. _key is set before anything else so later manager calls use this record.
		/// </summary>
		public override void LoadFromDict( string dataKey, Dictionary< string, object > dict ) 
		{
			_key = dataKey;

			// With no dictionary, the fields keep their current values going into
			// LoadFromSavedData. On a freshly built object those are 0 for the integers and null
			// for the lists.
			if ( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}

			dict.TryGetInt( IndexKey, out _Index );
			dict.TryGetInt( BaseStaminaKey, out _BaseStamina );
			dict.TryGetInt( TimeStaminaKey, out _TimeStamina );
			dict.TryGetInt( EnergyAddCntKey, out _EnergyAddCnt );
			dict.TryGetInt( NeedBossStaminaKey, out _NeedBossStamina );
			dict.TryGetInt( NeedIFStaminaKey, out _NeedIFStamina );
			dict.TryGetInt( IfStoneRewardKey, out _IfStoneReward );
			dict.TryGetIntList( NeedStageStaminaKey, out NeedStageStamina );
			dict.TryGetIntList( NeedStarListKey, out NeedStarList );
			dict.TryGetIntList( StarBoxListKey, out StarBoxList );
			dict.TryGetIntList( StarBoxList2Key, out StarBoxList2 );
			dict.TryGetIntList( StarBoxList3Key, out StarBoxList3 );
			LoadFromSavedData(dataKey);
		}

		/// <summary>
		/// Sets _key and then reassigns every field in turn from GDEDataManager. Each field's
		/// current value goes in as the third argument, so the values left by LoadFromDict or
		/// earlier state are what the manager receives for each field.
		/// </summary>
		public override void LoadFromSavedData( string dataKey ) 
		{
			_key = dataKey;

			_Index = GDEDataManager.GetInt( _key, IndexKey, _Index);

			_BaseStamina = GDEDataManager.GetInt( _key, BaseStaminaKey, _BaseStamina);

			_TimeStamina = GDEDataManager.GetInt( _key, TimeStaminaKey, _TimeStamina);

			_EnergyAddCnt = GDEDataManager.GetInt( _key, EnergyAddCntKey, _EnergyAddCnt);

			_NeedBossStamina = GDEDataManager.GetInt( _key, NeedBossStaminaKey, _NeedBossStamina);

			_NeedIFStamina = GDEDataManager.GetInt( _key, NeedIFStaminaKey, _NeedIFStamina);

			_IfStoneReward = GDEDataManager.GetInt( _key, IfStoneRewardKey, _IfStoneReward);

			NeedStageStamina = GDEDataManager.GetIntList( _key, NeedStageStaminaKey, NeedStageStamina);

			NeedStarList = GDEDataManager.GetIntList( _key, NeedStarListKey, NeedStarList);

			StarBoxList = GDEDataManager.GetIntList( _key, StarBoxListKey, StarBoxList);

			StarBoxList2 = GDEDataManager.GetIntList( _key, StarBoxList2Key, StarBoxList2);

			StarBoxList3 = GDEDataManager.GetIntList( _key, StarBoxList3Key, StarBoxList3);
		}

		#endregion // Load
		#region Clone

		/// <summary>
		/// Builds a copy under a fresh GUID key. The initializer assigns the integers through their
		/// properties, so only values other than 0 produce a SetInt call. The lists are copied with
		/// new List&lt;int&gt;(...), so the clone shares no list instance with the source. That
		/// constructor throws ArgumentNullException when a source list is null.
		/// </summary>
		public GDEEtcStageData ShallowClone()
		{
		    var newData = new GDEEtcStageData( Guid.NewGuid().ToString() ) 
		    {
				Index = Index,
				BaseStamina = BaseStamina,
				TimeStamina = TimeStamina,
				EnergyAddCnt = EnergyAddCnt,
				NeedBossStamina = NeedBossStamina,
				NeedIFStamina = NeedIFStamina,
				IfStoneReward = IfStoneReward,
				NeedStageStamina = new List<int>( NeedStageStamina ),
				NeedStarList = new List<int>( NeedStarList ),
				StarBoxList = new List<int>( StarBoxList ),
				StarBoxList2 = new List<int>( StarBoxList2 ),
				StarBoxList3 = new List<int>( StarBoxList3 ),
		    };
			// List assignments in the initializer bypass GDEDataManager, so these five calls are
			// what store the copied lists under the new key.
			newData.Set_NeedStageStamina();

			newData.Set_NeedStarList();

			newData.Set_StarBoxList();

			newData.Set_StarBoxList2();

			newData.Set_StarBoxList3();
			return newData;
		}

		/// <summary>
		/// Simply returns ShallowClone's result: that method already copies every list, and ints
		/// need no deeper copy.
		/// </summary>
		public GDEEtcStageData DeepClone()
		{
		    var clone = ShallowClone();
			return clone;
		}

		#endregion // Clone

		#region Reset Data

		/// <summary>
		/// Restores the stored default for this one key, fetches the record dictionary for _key,
		/// and copies only this field back. Every other in-memory field is left as it was, and the
		/// seven integer Reset_ methods follow this order.
		/// </summary>
		public void Reset_Index()
		{
			GDEDataManager.ResetToDefault( _key, IndexKey );

			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );

			// Without this read-back, the field would keep its old value while the manager held
			// the default.
			dict.TryGetInt( IndexKey, out _Index );
		}

		public void Reset_BaseStamina()
		{
			GDEDataManager.ResetToDefault( _key, BaseStaminaKey );

			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );

			dict.TryGetInt( BaseStaminaKey, out _BaseStamina );
		}

		public void Reset_TimeStamina()
		{
			GDEDataManager.ResetToDefault( _key, TimeStaminaKey );

			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );

			dict.TryGetInt( TimeStaminaKey, out _TimeStamina );
		}

		public void Reset_EnergyAddCnt()
		{
			GDEDataManager.ResetToDefault( _key, EnergyAddCntKey );

			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );

			dict.TryGetInt( EnergyAddCntKey, out _EnergyAddCnt );
		}

		public void Reset_NeedBossStamina()
		{
			GDEDataManager.ResetToDefault( _key, NeedBossStaminaKey );

			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );

			dict.TryGetInt( NeedBossStaminaKey, out _NeedBossStamina );
		}

		public void Reset_NeedIFStamina()
		{
			GDEDataManager.ResetToDefault( _key, NeedIFStaminaKey );

			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );

			dict.TryGetInt( NeedIFStaminaKey, out _NeedIFStamina );
		}

		public void Reset_IfStoneReward()
		{
			GDEDataManager.ResetToDefault( _key, IfStoneRewardKey );

			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );

			dict.TryGetInt( IfStoneRewardKey, out _IfStoneReward );
		}

		/// <summary>
		/// Same sequence as the integer resets, but reads with TryGetIntList so the list field
		/// points at whatever list comes back for this key. Any list instance held elsewhere is no
		/// longer the field. The other four list Reset_ methods do the same.
		/// </summary>
		public void Reset_NeedStageStamina()
		{
		            GDEDataManager.ResetToDefault(_key, NeedStageStaminaKey);
		            Dictionary< string, object > dict;
		            GDEDataManager.Get(_key, out dict);
		            dict.TryGetIntList( NeedStageStaminaKey, out NeedStageStamina);
		}

		public void Reset_NeedStarList()
		{
		            GDEDataManager.ResetToDefault(_key, NeedStarListKey);
		            Dictionary< string, object > dict;
		            GDEDataManager.Get(_key, out dict);
		            dict.TryGetIntList( NeedStarListKey, out NeedStarList);
		}

		public void Reset_StarBoxList()
		{
		            GDEDataManager.ResetToDefault(_key, StarBoxListKey);
		            Dictionary< string, object > dict;
		            GDEDataManager.Get(_key, out dict);
		            dict.TryGetIntList( StarBoxListKey, out StarBoxList);
		}

		public void Reset_StarBoxList2()
		{
		            GDEDataManager.ResetToDefault(_key, StarBoxList2Key);
		            Dictionary< string, object > dict;
		            GDEDataManager.Get(_key, out dict);
		            dict.TryGetIntList( StarBoxList2Key, out StarBoxList2);
		}

		public void Reset_StarBoxList3()
		{
		            GDEDataManager.ResetToDefault(_key, StarBoxList3Key);
		            Dictionary< string, object > dict;
		            GDEDataManager.Get(_key, out dict);
		            dict.TryGetIntList( StarBoxList3Key, out StarBoxList3);
		}


		/// <summary>
		/// Resets all twelve keys, the seven integers and the five lists, before reading anything.
		/// The final reload therefore sees defaults only.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, IndexKey );
			GDEDataManager.ResetToDefault( _key, BaseStaminaKey );
			GDEDataManager.ResetToDefault( _key, TimeStaminaKey );
			GDEDataManager.ResetToDefault( _key, EnergyAddCntKey );
			GDEDataManager.ResetToDefault( _key, NeedStageStaminaKey );
			GDEDataManager.ResetToDefault( _key, NeedBossStaminaKey );
			GDEDataManager.ResetToDefault( _key, NeedIFStaminaKey );
			GDEDataManager.ResetToDefault( _key, NeedStarListKey );
			GDEDataManager.ResetToDefault( _key, StarBoxListKey );
			GDEDataManager.ResetToDefault( _key, StarBoxList2Key );
			GDEDataManager.ResetToDefault( _key, StarBoxList3Key );
			GDEDataManager.ResetToDefault( _key, IfStoneRewardKey );
			Dictionary< string, object > dict;
			GDEDataManager.Get( _key, out dict );
			// Reloads through LoadFromDict, which also calls LoadFromSavedData, so every field is
			// refreshed. If Get yields no dictionary, LoadFromDict takes its null branch and reads
			// from saved data only.
			LoadFromDict( _key, dict );
		}

		#endregion // Reset Data
	} // class
} // namespace
