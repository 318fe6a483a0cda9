/*
 * Keeps one "AutoWave" record of four ints and two strings in cached fields that mirror the values
 * GDEDataManager stores under this item's key. Each property setter sends a changed value to the
 * manager at once. LoadFromDict fills the fields from a dictionary and then lays the manager's
 * saved values over them. SaveToDict builds the dictionary form tagged with the schema name. The
 * Reset methods restore manager defaults and re-read the fields they touched, and clones get a
 * fresh GUID key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	public class GDEAutoWaveData : IGDEData
	{
		// Constructor
		public GDEAutoWaveData( string key ) : base( key )
		{
			// Register this item with its schema; if the schema doesn't yet exist, create it and register it
			GDEDataManager.RegisterItem( this.SchemaName(), key );
		}

		// Initial values
		private int _GroupNum;
		private int _StartNum;
		private int _StreamNum;
		private int _Term;
		private string _Kind;
		private string _Race;

		// Properties
		public int GroupNum
		{
			get { return _GroupNum; }
			set { 
				// The manager is written only when the value really changes, so assigning 5 over
				// an existing 5 makes no SetInt call.
				if( _GroupNum != value )
				{
					_GroupNum = value;
					GDEDataManager.SetInt( _key, GroupNumKey, _GroupNum ); 
				}
			}
		}

		public int StartNum
		{
			get { return _StartNum; }
			set { 
				if( _StartNum != value )
				{
					_StartNum = value;
					GDEDataManager.SetInt( _key, StartNumKey, _StartNum ); 
				}
			}
		}

		public int StreamNum
		{
			get { return _StreamNum; }
			set { 
				if( _StreamNum != value )
				{
					_StreamNum = value;
					GDEDataManager.SetInt( _key, StreamNumKey, _StreamNum ); 
				}
			}
		}

		public int Term
		{
			get { return _Term; }
			set { 
				if( _Term != value )
				{
					_Term = value;
					GDEDataManager.SetInt( _key, TermKey, _Term ); 
				}
			}
		}

		public string Kind
		{
			get { return _Kind; }
			set { 
				if( _Kind != value )
				{
					_Kind = value;
					GDEDataManager.SetString( _key, KindKey, _Kind ); 
				}
			}
		}

		public string Race
		{
			get { return _Race; }
			set { 
				if( _Race != value )
				{
					_Race = value;
					GDEDataManager.SetString( _key, RaceKey, _Race ); 
				}
			}
		}

		// Save data locally
		public override Dictionary<string,object> SaveToDict()
		{
			Dictionary<string,object> gdeDict = new Dictionary<string,object>();
			gdeDict.Add("_gdeSchema", "AutoWave");
			gdeDict.Merge( true, GroupNum.ToGDEDict(GroupNumKey));
			gdeDict.Merge( true, StartNum.ToGDEDict(StartNumKey));
			gdeDict.Merge( true, StreamNum.ToGDEDict(StreamNumKey));
			gdeDict.Merge( true, Term.ToGDEDict(TermKey));
			gdeDict.Merge( true, Kind.ToGDEDict(KindKey));
			gdeDict.Merge( true, Race.ToGDEDict(RaceKey));
			return gdeDict;
		}
		/// <summary>
		/// Left empty because every field of this schema is an int or a string, and the load
		/// methods read those directly.
		/// </summary>
		public override void UpdateCustomItems( bool rebuildKeyList ) {}

		// Update the object's properties from dict; if a value doesn't exist, load the value from the binary file
		public override void LoadFromDict( string dataKey, Dictionary<string,object> dict ) 
		{
			_key = dataKey;

			// Build appropriately if dict is missing for some reason
			if( dict == null )
			{
				LoadFromSavedData( dataKey ); 
				return;
			}

			// Each TryGet call writes its field through an out parameter, so the field is assigned
			// by the call even when dict lacks that key.
			dict.TryGetInt( GroupNumKey, out _GroupNum);
			dict.TryGetInt( StartNumKey, out _StartNum);
			dict.TryGetInt( StreamNumKey, out _StreamNum);
			dict.TryGetInt( TermKey, out _Term);
			dict.TryGetString( KindKey, out _Kind);
			dict.TryGetString( RaceKey, out _Race);
			// Saved data is read after the dictionary, with the values just taken from dict passed
			// in as fallbacks, so a saved value takes precedence over the dictionary one.
			LoadFromSavedData( dataKey );
		}

		// Update the object's properties using the saved data; if the saved value doesn't exist, use the default
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			_GroupNum = GDEDataManager.GetInt( _key, GroupNumKey, _GroupNum );
			_StartNum = GDEDataManager.GetInt( _key, StartNumKey, _StartNum );
			_StreamNum = GDEDataManager.GetInt( _key, StreamNumKey, _StreamNum );
			_Term = GDEDataManager.GetInt( _key, TermKey, _Term );
			_Kind = GDEDataManager.GetString( _key, KindKey, _Kind );
			_Race = GDEDataManager.GetString( _key, RaceKey, _Race );

		}

		// Clone this object with new key
		public GDEAutoWaveData ShallowClone()
		{
			string newKey = Guid.NewGuid().ToString();
			// The constructor registers the new key before the initializer runs the setters, so
			// only values that differ from the new fields (0 for ints, null for strings) are
			// written under the new key; a source GroupNum of 0 produces no SetInt call.
			GDEAutoWaveData retVal = new GDEAutoWaveData( newKey ) 
			{ 
				GroupNum = this.GroupNum,
				StartNum = this.StartNum,
				StreamNum = this.StreamNum,
				Term = this.Term,
				Kind = this.Kind,
				Race = this.Race,
			};
			return retVal;
		}
		public GDEAutoWaveData DeepClone()
		{
			// Deep clone same as shallow clone for these properties
			GDEAutoWaveData retVal = ShallowClone();
			// All fields are ints or immutable strings, so the shallow copy shares no mutable
			// state with the original.
			return retVal;
		}

		// Reset to default value in binary
		public void Reset_GroupNum()
		{
			// Only this one key is reset; the item's dictionary is then fetched and only _GroupNum
			// is re-read from it, so the other fields keep their cached values.
			GDEDataManager.ResetToDefault( _key, GroupNumKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( GroupNumKey, out _GroupNum );
		}
		public void Reset_StartNum()
		{
			GDEDataManager.ResetToDefault( _key, StartNumKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( StartNumKey, out _StartNum );
		}
		public void Reset_StreamNum()
		{
			GDEDataManager.ResetToDefault( _key, StreamNumKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( StreamNumKey, out _StreamNum );
		}
		public void Reset_Term()
		{
			GDEDataManager.ResetToDefault( _key, TermKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( TermKey, out _Term );
		}
		public void Reset_Kind()
		{
			GDEDataManager.ResetToDefault( _key, KindKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( KindKey, out _Kind );
		}
		public void Reset_Race()
		{
			GDEDataManager.ResetToDefault( _key, RaceKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( RaceKey, out _Race );
		}

		public void ResetAll()
		{
			// All six keys are reset before one fetch, and LoadFromDict then re-reads every field,
			// first from that dictionary and then from saved data.
			GDEDataManager.ResetToDefault( _key, KindKey );
			GDEDataManager.ResetToDefault( _key, RaceKey );
			GDEDataManager.ResetToDefault( _key, GroupNumKey );
			GDEDataManager.ResetToDefault( _key, StartNumKey );
			GDEDataManager.ResetToDefault( _key, StreamNumKey );
			GDEDataManager.ResetToDefault( _key, TermKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			LoadFromDict( _key, dict );
		}

		// Keys (made static to avoid repeated allocations)
		static string GroupNumKey = "GroupNum";
		/// <summary>
		/// Each key string is used for the manager Set/Get calls, the dictionary entries and the
		/// resets alike, so changing one moves where that field is stored and read.
		/// </summary>
		static string StartNumKey = "StartNum";
		static string StreamNumKey = "StreamNum";
		static string TermKey = "Term";
		static string KindKey = "Kind";
		static string RaceKey = "Race";
	}
}
