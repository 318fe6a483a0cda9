/*
 * Keeps one BossBox record of four ints in step with the GDEDataManager store under the record's
 * key. Setters write each changed value through to the manager, and SaveToDict builds a dictionary
 * tagged with the schema name. LoadFromDict reads a dictionary and then lets LoadFromSavedData
 * overlay the manager's values. The Reset methods restore stored defaults and read them back into
 * the backing fields, so the fields and the store must share the key strings declared at the end.
 */
#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace GameDataEditor
{
    public class GDEBossBoxData : IGDEData
    {
        private int _WaveStart;
        private int _WaveEnd;
        private int _BoxNo1;
        private int _BoxNo2;

        /// <summary>
        /// Registers the key with the manager under this schema on construction, so each clone
        /// built through this constructor is registered as well.
        /// </summary>
        public GDEBossBoxData( string key ) : base( key )
        {
            GDEDataManager.RegisterItem( this.SchemaName(), key );
        }
        
        public int WaveStart
        {
            get { return _WaveStart; }
            set
            {
                // Equal values are skipped, so assigning the current value makes no manager call.
                if( _WaveStart != value )
                {
                    _WaveStart = value;
                    GDEDataManager.SetInt( _key, WaveStartKey, _WaveStart );
                }
            }
        }

        public int WaveEnd
        {
            get { return _WaveEnd; }
            set
            {
                if( _WaveEnd != value )
                {
                    _WaveEnd = value;
                    GDEDataManager.SetInt( _key, WaveEndKey, _WaveEnd );
                }
            }
        }

        public int BoxNo1
        {
            get { return _BoxNo1; }
            set
            {
                if( _BoxNo1 != value )
                {
                    _BoxNo1 = value;
                    GDEDataManager.SetInt( _key, BoxNo1Key, _BoxNo1 );
                }
            }
        }

        public int BoxNo2
        {
            get { return _BoxNo2; }
            set
            {
                if( _BoxNo2 != value )
                {
                    _BoxNo2 = value;
                    GDEDataManager.SetInt( _key, BoxNo2Key, _BoxNo2 );
                }
            }
        }

        public override Dictionary<string, object> SaveToDict()
        {
            var fieldsToSerialize = new Dictionary<string, object>();
            fieldsToSerialize.Add( "_gdeSchema", "BossBox" );
            fieldsToSerialize.Merge( true, WaveStart.ToGDEDict( WaveStartKey ) );
            fieldsToSerialize.Merge( true, WaveEnd.ToGDEDict( WaveEndKey ) );
            fieldsToSerialize.Merge( true, BoxNo1.ToGDEDict( BoxNo1Key ) );
            fieldsToSerialize.Merge( true, BoxNo2.ToGDEDict( BoxNo2Key ) );
            return fieldsToSerialize;
        }

        public override void UpdateCustomItems( bool rebuildKeyList )
        {
        }

        /// <summary>
        /// A null dict loads straight from the manager. Otherwise each field is read from dict and
        /// then LoadFromSavedData runs, so the manager's result for each key is what stays.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;

            if( dict == null )
            {
                LoadFromSavedData( dataKey );
                return;
            }

			dict.TryGetInt( WaveStartKey,out _WaveStart );
			dict.TryGetInt( WaveEndKey,out _WaveEnd );
			dict.TryGetInt( BoxNo1Key,out _BoxNo1 );
			dict.TryGetInt( BoxNo2Key,out _BoxNo2 );

            LoadFromSavedData( dataKey );
        }

        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;

            // The field's current value goes in as the third argument and the returned value
            // replaces it. _key is set first because every call here uses it.
            _WaveStart = GDEDataManager.GetInt( _key, WaveStartKey, _WaveStart );
            _WaveEnd = GDEDataManager.GetInt( _key, WaveEndKey, _WaveEnd );
            _BoxNo1 = GDEDataManager.GetInt( _key, BoxNo1Key, _BoxNo1 );
            _BoxNo2 = GDEDataManager.GetInt( _key, BoxNo2Key, _BoxNo2 );

        }
        
        /// <summary>
        /// Uses a fresh Guid key so the copy gets its own manager entry. Values are assigned
        /// through the setters, which write each value that differs from the new object's field.
        /// </summary>
        public GDEBossBoxData ShallowClone()
        {
            var clone = new GDEBossBoxData( Guid.NewGuid().ToString() );
            clone.WaveStart = WaveStart;
            clone.WaveEnd = WaveEnd;
            clone.BoxNo1 = BoxNo1;
            clone.BoxNo2 = BoxNo2;
            return clone;
        }

        /// <summary>
        /// Returns the ShallowClone result; int fields need no deeper copy.
        /// </summary>
        public GDEBossBoxData DeepClone()
        {
            return ShallowClone();
        }
        
        #region Reset

        /// <summary>
        /// Resets the stored entry, fetches the record's dictionary from the manager, and reads
        /// only this field back, bypassing the setter. The other Reset_ methods follow the same
        /// order for their own keys.
        /// </summary>
        public void Reset_WaveStart()
        {
            GDEDataManager.ResetToDefault( _key, WaveStartKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetInt( WaveStartKey, out _WaveStart );
        }

        public void Reset_WaveEnd()
        {
            GDEDataManager.ResetToDefault( _key, WaveEndKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetInt( WaveEndKey, out _WaveEnd );
        }

        public void Reset_BoxNo1()
        {
            GDEDataManager.ResetToDefault( _key, BoxNo1Key );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetInt( BoxNo1Key, out _BoxNo1 );
        }

        public void Reset_BoxNo2()
        {
            GDEDataManager.ResetToDefault( _key, BoxNo2Key );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetInt( BoxNo2Key, out _BoxNo2 );
        }

        /// <summary>
        /// Resets all four keys before a single fetch, then reuses LoadFromDict, which falls back
        /// to LoadFromSavedData when the fetched dict is null.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, WaveStartKey );
            GDEDataManager.ResetToDefault( _key, WaveEndKey );
            GDEDataManager.ResetToDefault( _key, BoxNo1Key );
            GDEDataManager.ResetToDefault( _key, BoxNo2Key );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			LoadFromDict( _key, dict );
		}
        #endregion

        /// <summary>
        /// Each string names a field both in the dictionaries and in the manager store; renaming
        /// one stops this class finding entries stored under the old name.
        /// </summary>
        private static string WaveStartKey = "WaveStart";
        private static string WaveEndKey = "WaveEnd";
        private static string BoxNo1Key = "BoxNo1";
        private static string BoxNo2Key = "BoxNo2";
    }
}
