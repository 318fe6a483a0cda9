using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// Holds one BonusWP item. Each property setter writes through to GDEDataManager under this
	/// item's key.
	/// </summary>
	public class GDEBonusWPData : IGDEData
	{
		// Constructor
		public GDEBonusWPData( string key ) : base( key )
		{
			// Register this item with its schema; if the schema doesn't yet exist, create it and register it
			GDEDataManager.RegisterItem( this.SchemaName(), key );
		}

		// Initial values
		private int _CountFrom;
		private int _CountTo;
		private int _BounsWP;

		// Properties
		public int CountFrom
		{
			get { return _CountFrom; }
			set { 
				// The store is written only when the value actually changes.
				if( _CountFrom != value )
				{
					_CountFrom = value;
					GDEDataManager.SetInt( _key, CountFromKey, _CountFrom ); 
				}
			}
		}

		public int CountTo
		{
			get { return _CountTo; }
			set { 
				if( _CountTo != value )
				{
					_CountTo = value;
					GDEDataManager.SetInt( _key, CountToKey, _CountTo ); 
				}
			}
		}

		public int BounsWP
		{
			get { return _BounsWP; }
			set { 
				if( _BounsWP != value )
				{
					_BounsWP = value;
					GDEDataManager.SetInt( _key, BounsWPKey, _BounsWP ); 
				}
			}
		}

		// Save data locally
		public override Dictionary<string,object> SaveToDict()
		{
			Dictionary<string,object> gdeDict = new Dictionary<string,object>();
			// The "_gdeSchema" entry tags which schema this dictionary belongs to.
			gdeDict.Add("_gdeSchema", "BonusWP");
			gdeDict.Merge( true, CountFrom.ToGDEDict(CountFromKey));
			gdeDict.Merge( true, CountTo.ToGDEDict(CountToKey));
			gdeDict.Merge( true, BounsWP.ToGDEDict(BounsWPKey));
			return gdeDict;
		}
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

			// Fields whose keys are missing from dict keep their current values. The
			// LoadFromSavedData call that follows then lets stored values win over dict.
			dict.TryGetInt( CountFromKey, out _CountFrom);
			dict.TryGetInt( CountToKey, out _CountTo);
			dict.TryGetInt( BounsWPKey, out _BounsWP);
			LoadFromSavedData( dataKey );
		}

		// Update the object's properties using the saved data; if the saved value doesn't exist, use the default
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			// The current field value is the fallback when the store has no entry.
			_CountFrom = GDEDataManager.GetInt( _key, CountFromKey, _CountFrom );
			_CountTo = GDEDataManager.GetInt( _key, CountToKey, _CountTo );
			_BounsWP = GDEDataManager.GetInt( _key, BounsWPKey, _BounsWP );

		}

		// Clone this object with new key
		public GDEBonusWPData ShallowClone()
		{
			string newKey = Guid.NewGuid().ToString();
			// The setters run after the new key is registered, so only values that differ from the
			// fresh object's are written to the store.
			GDEBonusWPData retVal = new GDEBonusWPData( newKey ) 
			{ 
				CountFrom = this.CountFrom,
				CountTo = this.CountTo,
				BounsWP = this.BounsWP,
			};
			return retVal;
		}
		/// <summary>
		/// All fields are ints, so a shallow copy is already independent.
		/// </summary>
		public GDEBonusWPData DeepClone()
		{
			// Deep clone same as shallow clone for these properties
			GDEBonusWPData retVal = ShallowClone();
			return retVal;
		}

		// Reset to default value in binary
		public void Reset_CountFrom()
		{
			GDEDataManager.ResetToDefault( _key, CountFromKey );
			// Rereads the field so the cache matches the reset default.
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( CountFromKey, out _CountFrom );
		}
		public void Reset_CountTo()
		{
			GDEDataManager.ResetToDefault( _key, CountToKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( CountToKey, out _CountTo );
		}
		public void Reset_BounsWP()
		{
			GDEDataManager.ResetToDefault( _key, BounsWPKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetInt( BounsWPKey, out _BounsWP );
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, CountFromKey );
			GDEDataManager.ResetToDefault( _key, CountToKey );
			GDEDataManager.ResetToDefault( _key, BounsWPKey );
			// Resets every key first, then reloads all fields in one pass.
			Dictionary<string,object> dict;
			GDEDataManager.Get( _key, out dict );
			LoadFromDict( _key, dict );
		}

		// Keys (made static to avoid repeated allocations)
		static string CountFromKey = "CountFrom";
		/// <summary>
		/// These strings, "BounsWP" included, must match the stored key names exactly, or existing
		/// values are no longer found.
		/// </summary>
		static string CountToKey = "CountTo";
		static string BounsWPKey = "BounsWP";
	}
}
