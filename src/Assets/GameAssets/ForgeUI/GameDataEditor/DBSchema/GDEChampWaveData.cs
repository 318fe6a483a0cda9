/*
 * Holds one ChampWave record of ints, floats, strings and nine lists, and mirrors it in the
 * GDEDataManager store under the record's key. Scalar values go through property setters that
 * write a changed value straight to the manager. The lists are public fields that reach the
 * manager only when the matching Set_ method is called. LoadFromDict fills the fields from a
 * dictionary and then lets LoadFromSavedData overlay the manager's values, SaveToDict does the
 * reverse for serialization, and the Reset methods restore stored defaults and read them back.
 * Every path relies on the key strings declared at the end.
 */
#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace GameDataEditor
{
    public class GDEChampWaveData : IGDEData
    {
        /// <summary>
        /// Backing fields for the scalar properties. The load and reset paths write these directly,
        /// which bypasses the write to the manager.
        /// </summary>
        private int _Index;
        private int _StageIndex;
        private int _MonLv;
        private int _EnhanceLv;
        private int _DropBoxEa;
        private float _ChampHp;
        private float _ChampAtk;
        private float _GroupTerm;
        private string _Difficulty;
        private string _ChampName;
        /// <summary>
        /// The lists have no setter logic. Adding, removing or replacing items changes only this
        /// object until the matching Set_ method pushes the list to the manager.
        /// </summary>
        public List<int> ChampSkDt1;
        public List<int> ChampSkDt2;
        public List<int> ChampSkDt3;
        public List<int> ChampSkDt4;
        public List<int> MonNums;
        public List<int> RewardList;
        public List<int> DropBoxList;
        public List<float> DropBoxRate;
        public List<string> MonNames;

        /// <summary>
        /// Registers the key under this schema with the manager on construction; ShallowClone
        /// relies on this to register each copy.
        /// </summary>
        public GDEChampWaveData( string key ) : base( key )
        {
            GDEDataManager.RegisterItem( this.SchemaName(), key );
        }
        
        public int Index
        {
            get { return _Index; }
            set
            {
                // Equal values are skipped, so assigning the current value makes no manager call.
                // The int, float and string setters below all follow this pattern.
                if( _Index != value )
                {
                    _Index = value;
                    GDEDataManager.SetInt( _key, IndexKey, _Index );
                }
            }
        }

        public int StageIndex
        {
            get { return _StageIndex; }
            set
            {
                if( _StageIndex != value )
                {
                    _StageIndex = value;
                    GDEDataManager.SetInt( _key, StageIndexKey, _StageIndex );
                }
            }
        }

        public int MonLv
        {
            get { return _MonLv; }
            set
            {
                if( _MonLv != value )
                {
                    _MonLv = value;
                    GDEDataManager.SetInt( _key, MonLvKey, _MonLv );
                }
            }
        }

        public int EnhanceLv
        {
            get { return _EnhanceLv; }
            set
            {
                if( _EnhanceLv != value )
                {
                    _EnhanceLv = value;
                    GDEDataManager.SetInt( _key, EnhanceLvKey, _EnhanceLv );
                }
            }
        }

        public int DropBoxEa
        {
            get { return _DropBoxEa; }
            set
            {
                if( _DropBoxEa != value )
                {
                    _DropBoxEa = value;
                    GDEDataManager.SetInt( _key, DropBoxEaKey, _DropBoxEa );
                }
            }
        }

        public float ChampHp
        {
            get { return _ChampHp; }
            set
            {
                // Float comparison is exact, so a value that differs only by rounding still counts
                // as a change and is written.
                if( _ChampHp != value )
                {
                    _ChampHp = value;
                    GDEDataManager.SetFloat( _key, ChampHpKey, _ChampHp );
                }
            }
        }

        public float ChampAtk
        {
            get { return _ChampAtk; }
            set
            {
                if( _ChampAtk != value )
                {
                    _ChampAtk = value;
                    GDEDataManager.SetFloat( _key, ChampAtkKey, _ChampAtk );
                }
            }
        }

        public float GroupTerm
        {
            get { return _GroupTerm; }
            set
            {
                if( _GroupTerm != value )
                {
                    _GroupTerm = value;
                    GDEDataManager.SetFloat( _key, GroupTermKey, _GroupTerm );
                }
            }
        }

        public string Difficulty
        {
            get { return _Difficulty; }
            set
            {
                // For strings, != compares content. Assigning an equal string built elsewhere
                // writes nothing, while a change from null to an empty string, or back, does
                // write.
                if( _Difficulty != value )
                {
                    _Difficulty = value;
                    GDEDataManager.SetString( _key, DifficultyKey, _Difficulty );
                }
            }
        }

        public string ChampName
        {
            get { return _ChampName; }
            set
            {
                if( _ChampName != value )
                {
                    _ChampName = value;
                    GDEDataManager.SetString( _key, ChampNameKey, _ChampName );
                }
            }
        }

        /// <summary>
        /// Sends the current list to the manager under its key. Call it after changing ChampSkDt1,
        /// because edits made to the list itself are not written through anywhere else in this
        /// class. The other Set_ methods below do the same for their own lists.
        /// </summary>
        public void Set_ChampSkDt1()
        {
            GDEDataManager.SetIntList( _key, ChampSkDt1Key, ChampSkDt1 );
        }
        public void Set_ChampSkDt2()
        {
            GDEDataManager.SetIntList( _key, ChampSkDt2Key, ChampSkDt2 );
        }
        public void Set_ChampSkDt3()
        {
            GDEDataManager.SetIntList( _key, ChampSkDt3Key, ChampSkDt3 );
        }
        public void Set_ChampSkDt4()
        {
            GDEDataManager.SetIntList( _key, ChampSkDt4Key, ChampSkDt4 );
        }
        public void Set_MonNums()
        {
            GDEDataManager.SetIntList( _key, MonNumsKey, MonNums );
        }
        public void Set_RewardList()
        {
            GDEDataManager.SetIntList( _key, RewardListKey, RewardList );
        }
        public void Set_DropBoxList()
        {
            GDEDataManager.SetIntList( _key, DropBoxListKey, DropBoxList );
        }
        public void Set_DropBoxRate()
        {
            GDEDataManager.SetFloatList( _key, DropBoxRateKey, DropBoxRate );
        }
        public void Set_MonNames()
        {
            GDEDataManager.SetStringList( _key, MonNamesKey, MonNames );
        }

        /// <summary>
        /// Starts with the "_gdeSchema" entry naming this schema, then merges one entry per field
        /// under its key string. Each list is included as it currently is in memory, whether or not
        /// its Set_ method has been called.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            var fieldsToSerialize = new Dictionary<string, object>();
            fieldsToSerialize.Add( "_gdeSchema", "ChampWave" );
            fieldsToSerialize.Merge( true, Index.ToGDEDict( IndexKey ) );
            fieldsToSerialize.Merge( true, StageIndex.ToGDEDict( StageIndexKey ) );
            fieldsToSerialize.Merge( true, MonLv.ToGDEDict( MonLvKey ) );
            fieldsToSerialize.Merge( true, EnhanceLv.ToGDEDict( EnhanceLvKey ) );
            fieldsToSerialize.Merge( true, DropBoxEa.ToGDEDict( DropBoxEaKey ) );
            fieldsToSerialize.Merge( true, ChampHp.ToGDEDict( ChampHpKey ) );
            fieldsToSerialize.Merge( true, ChampAtk.ToGDEDict( ChampAtkKey ) );
            fieldsToSerialize.Merge( true, GroupTerm.ToGDEDict( GroupTermKey ) );
            fieldsToSerialize.Merge( true, Difficulty.ToGDEDict( DifficultyKey ) );
            fieldsToSerialize.Merge( true, ChampName.ToGDEDict( ChampNameKey ) );
            fieldsToSerialize.Merge( true, ChampSkDt1.ToGDEDict( ChampSkDt1Key ) );
            fieldsToSerialize.Merge( true, ChampSkDt2.ToGDEDict( ChampSkDt2Key ) );
            fieldsToSerialize.Merge( true, ChampSkDt3.ToGDEDict( ChampSkDt3Key ) );
            fieldsToSerialize.Merge( true, ChampSkDt4.ToGDEDict( ChampSkDt4Key ) );
            fieldsToSerialize.Merge( true, MonNums.ToGDEDict( MonNumsKey ) );
            fieldsToSerialize.Merge( true, RewardList.ToGDEDict( RewardListKey ) );
            fieldsToSerialize.Merge( true, DropBoxList.ToGDEDict( DropBoxListKey ) );
            fieldsToSerialize.Merge( true, DropBoxRate.ToGDEDict( DropBoxRateKey ) );
            fieldsToSerialize.Merge( true, MonNames.ToGDEDict( MonNamesKey ) );
            return fieldsToSerialize;
        }

        /// <summary>
        /// Left empty; calling it changes nothing on this record.
        /// </summary>
        public override void UpdateCustomItems( bool rebuildKeyList )
        {
        }

        /// <summary>
        /// A null dict loads straight from the manager. Otherwise every field, lists included, is
        /// read from dict, and then LoadFromSavedData runs, so the manager's result for each key is
        /// what finally stays.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;

            if( dict == null )
            {
                LoadFromSavedData( dataKey );
                return;
            }

			// The out arguments write straight into the backing fields, so no setter runs and
			// nothing is written back to the manager during a load.
			dict.TryGetInt( IndexKey,out _Index );
			dict.TryGetInt( StageIndexKey,out _StageIndex );
			dict.TryGetInt( MonLvKey,out _MonLv );
			dict.TryGetInt( EnhanceLvKey,out _EnhanceLv );
			dict.TryGetInt( DropBoxEaKey,out _DropBoxEa );
			dict.TryGetFloat( ChampHpKey,out _ChampHp );
			dict.TryGetFloat( ChampAtkKey,out _ChampAtk );
			dict.TryGetFloat( GroupTermKey,out _GroupTerm );
			dict.TryGetString( DifficultyKey,out _Difficulty );
			dict.TryGetString( ChampNameKey,out _ChampName );
			// Each list field is reassigned through out rather than filled in place, so code still
			// holding the previous list object keeps that old object.
			dict.TryGetIntList( ChampSkDt1Key,out ChampSkDt1 );
			dict.TryGetIntList( ChampSkDt2Key,out ChampSkDt2 );
			dict.TryGetIntList( ChampSkDt3Key,out ChampSkDt3 );
			dict.TryGetIntList( ChampSkDt4Key,out ChampSkDt4 );
			dict.TryGetIntList( MonNumsKey,out MonNums );
			dict.TryGetIntList( RewardListKey,out RewardList );
			dict.TryGetIntList( DropBoxListKey,out DropBoxList );
			dict.TryGetFloatList( DropBoxRateKey,out DropBoxRate );
			dict.TryGetStringList( MonNamesKey,out MonNames );

            LoadFromSavedData( dataKey );
        }

        /// <summary>
        /// Each getter receives the field's current value as its third argument, and its result
        /// replaces the field. For lists, this leaves the field pointing to whatever list object
        /// the manager returns.
        /// </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            // _key is set before the reads because every call below uses it. LoadFromDict sets it
            // too, so this method also works when called on its own.
            _key = dataKey;

            _Index = GDEDataManager.GetInt( _key, IndexKey, _Index );
            _StageIndex = GDEDataManager.GetInt( _key, StageIndexKey, _StageIndex );
            _MonLv = GDEDataManager.GetInt( _key, MonLvKey, _MonLv );
            _EnhanceLv = GDEDataManager.GetInt( _key, EnhanceLvKey, _EnhanceLv );
            _DropBoxEa = GDEDataManager.GetInt( _key, DropBoxEaKey, _DropBoxEa );
            _ChampHp = GDEDataManager.GetFloat( _key, ChampHpKey, _ChampHp );
            _ChampAtk = GDEDataManager.GetFloat( _key, ChampAtkKey, _ChampAtk );
            _GroupTerm = GDEDataManager.GetFloat( _key, GroupTermKey, _GroupTerm );
            _Difficulty = GDEDataManager.GetString( _key, DifficultyKey, _Difficulty );
            _ChampName = GDEDataManager.GetString( _key, ChampNameKey, _ChampName );
            ChampSkDt1 = GDEDataManager.GetIntList( _key, ChampSkDt1Key, ChampSkDt1 );
            ChampSkDt2 = GDEDataManager.GetIntList( _key, ChampSkDt2Key, ChampSkDt2 );
            ChampSkDt3 = GDEDataManager.GetIntList( _key, ChampSkDt3Key, ChampSkDt3 );
            ChampSkDt4 = GDEDataManager.GetIntList( _key, ChampSkDt4Key, ChampSkDt4 );
            MonNums = GDEDataManager.GetIntList( _key, MonNumsKey, MonNums );
            RewardList = GDEDataManager.GetIntList( _key, RewardListKey, RewardList );
            DropBoxList = GDEDataManager.GetIntList( _key, DropBoxListKey, DropBoxList );
            DropBoxRate = GDEDataManager.GetFloatList( _key, DropBoxRateKey, DropBoxRate );
            MonNames = GDEDataManager.GetStringList( _key, MonNamesKey, MonNames );

        }
        
        /// <summary>
        /// Makes a record under a new Guid key, which the constructor registers. Scalars are copied
        /// through the setters, so each value that differs from the new object's field is written
        /// to the manager. Each list is copied into a new List before its Set_ method pushes it, so
        /// later edits to one record's list do not show in the other. The List copy constructor
        /// throws ArgumentNullException if a source list is null.
        /// </summary>
        public GDEChampWaveData ShallowClone()
        {
            var clone = new GDEChampWaveData( Guid.NewGuid().ToString() );
            clone.Index = Index;
            clone.StageIndex = StageIndex;
            clone.MonLv = MonLv;
            clone.EnhanceLv = EnhanceLv;
            clone.DropBoxEa = DropBoxEa;
            clone.ChampHp = ChampHp;
            clone.ChampAtk = ChampAtk;
            clone.GroupTerm = GroupTerm;
            clone.Difficulty = Difficulty;
            clone.ChampName = ChampName;
            clone.ChampSkDt1 = new List<int>( ChampSkDt1 );
            clone.Set_ChampSkDt1();
            clone.ChampSkDt2 = new List<int>( ChampSkDt2 );
            clone.Set_ChampSkDt2();
            clone.ChampSkDt3 = new List<int>( ChampSkDt3 );
            clone.Set_ChampSkDt3();
            clone.ChampSkDt4 = new List<int>( ChampSkDt4 );
            clone.Set_ChampSkDt4();
            clone.MonNums = new List<int>( MonNums );
            clone.Set_MonNums();
            clone.RewardList = new List<int>( RewardList );
            clone.Set_RewardList();
            clone.DropBoxList = new List<int>( DropBoxList );
            clone.Set_DropBoxList();
            clone.DropBoxRate = new List<float>( DropBoxRate );
            clone.Set_DropBoxRate();
            clone.MonNames = new List<string>( MonNames );
            clone.Set_MonNames();
            return clone;
        }

        /// <summary>
        /// Returns the ShallowClone result, which already gives the copy its own lists. List items
        /// are ints, floats or strings, so no further copying is needed.
        /// </summary>
        public GDEChampWaveData DeepClone()
        {
            return ShallowClone();
        }
        
        #region Reset

        /// <summary>
        /// Resets the stored entry first, then fetches the whole record's dictionary from the
        /// manager and reads only this field back into the backing field. The other Reset_ methods
        /// follow the same order for their own keys.
        /// </summary>
        public void Reset_Index()
        {
            GDEDataManager.ResetToDefault( _key, IndexKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetInt( IndexKey, out _Index );
        }

        public void Reset_StageIndex()
        {
            GDEDataManager.ResetToDefault( _key, StageIndexKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetInt( StageIndexKey, out _StageIndex );
        }

        public void Reset_MonLv()
        {
            GDEDataManager.ResetToDefault( _key, MonLvKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetInt( MonLvKey, out _MonLv );
        }

        public void Reset_EnhanceLv()
        {
            GDEDataManager.ResetToDefault( _key, EnhanceLvKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetInt( EnhanceLvKey, out _EnhanceLv );
        }

        public void Reset_DropBoxEa()
        {
            GDEDataManager.ResetToDefault( _key, DropBoxEaKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetInt( DropBoxEaKey, out _DropBoxEa );
        }

        public void Reset_ChampHp()
        {
            GDEDataManager.ResetToDefault( _key, ChampHpKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetFloat( ChampHpKey, out _ChampHp );
        }

        public void Reset_ChampAtk()
        {
            GDEDataManager.ResetToDefault( _key, ChampAtkKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetFloat( ChampAtkKey, out _ChampAtk );
        }

        public void Reset_GroupTerm()
        {
            GDEDataManager.ResetToDefault( _key, GroupTermKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetFloat( GroupTermKey, out _GroupTerm );
        }

        public void Reset_Difficulty()
        {
            GDEDataManager.ResetToDefault( _key, DifficultyKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetString( DifficultyKey, out _Difficulty );
        }

        public void Reset_ChampName()
        {
            GDEDataManager.ResetToDefault( _key, ChampNameKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetString( ChampNameKey, out _ChampName );
        }

        /// <summary>
        /// For list fields the read-back replaces the list object, so a list reference taken before
        /// the reset still holds the old items.
        /// </summary>
        public void Reset_ChampSkDt1()
        {
            GDEDataManager.ResetToDefault( _key, ChampSkDt1Key );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetIntList( ChampSkDt1Key, out ChampSkDt1 );
        }

        public void Reset_ChampSkDt2()
        {
            GDEDataManager.ResetToDefault( _key, ChampSkDt2Key );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetIntList( ChampSkDt2Key, out ChampSkDt2 );
        }

        public void Reset_ChampSkDt3()
        {
            GDEDataManager.ResetToDefault( _key, ChampSkDt3Key );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetIntList( ChampSkDt3Key, out ChampSkDt3 );
        }

        public void Reset_ChampSkDt4()
        {
            GDEDataManager.ResetToDefault( _key, ChampSkDt4Key );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetIntList( ChampSkDt4Key, out ChampSkDt4 );
        }

        public void Reset_MonNums()
        {
            GDEDataManager.ResetToDefault( _key, MonNumsKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetIntList( MonNumsKey, out MonNums );
        }

        public void Reset_RewardList()
        {
            GDEDataManager.ResetToDefault( _key, RewardListKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetIntList( RewardListKey, out RewardList );
        }

        public void Reset_DropBoxList()
        {
            GDEDataManager.ResetToDefault( _key, DropBoxListKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetIntList( DropBoxListKey, out DropBoxList );
        }

        public void Reset_DropBoxRate()
        {
            GDEDataManager.ResetToDefault( _key, DropBoxRateKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetFloatList( DropBoxRateKey, out DropBoxRate );
        }

        public void Reset_MonNames()
        {
            GDEDataManager.ResetToDefault( _key, MonNamesKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			dict.TryGetStringList( MonNamesKey, out MonNames );
        }

        /// <summary>
        /// Resets all nineteen keys before fetching the dictionary once. The order differs from the
        /// declarations but covers each key. LoadFromDict then reloads every field and falls back
        /// to LoadFromSavedData when the fetched dict is null. A field added to the class needs its
        /// key reset here as well.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, IndexKey );
            GDEDataManager.ResetToDefault( _key, StageIndexKey );
            GDEDataManager.ResetToDefault( _key, DifficultyKey );
            GDEDataManager.ResetToDefault( _key, ChampNameKey );
            GDEDataManager.ResetToDefault( _key, ChampHpKey );
            GDEDataManager.ResetToDefault( _key, ChampAtkKey );
            GDEDataManager.ResetToDefault( _key, ChampSkDt1Key );
            GDEDataManager.ResetToDefault( _key, ChampSkDt2Key );
            GDEDataManager.ResetToDefault( _key, ChampSkDt3Key );
            GDEDataManager.ResetToDefault( _key, ChampSkDt4Key );
            GDEDataManager.ResetToDefault( _key, MonNamesKey );
            GDEDataManager.ResetToDefault( _key, MonNumsKey );
            GDEDataManager.ResetToDefault( _key, MonLvKey );
            GDEDataManager.ResetToDefault( _key, EnhanceLvKey );
            GDEDataManager.ResetToDefault( _key, GroupTermKey );
            GDEDataManager.ResetToDefault( _key, RewardListKey );
            GDEDataManager.ResetToDefault( _key, DropBoxListKey );
            GDEDataManager.ResetToDefault( _key, DropBoxRateKey );
            GDEDataManager.ResetToDefault( _key, DropBoxEaKey );

            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );

			LoadFromDict( _key, dict );
		}
        #endregion

        /// <summary>
        /// Each string names its field both in the serialized dictionaries and in the manager
        /// store; renaming one stops this class finding data stored under the old name.
        /// </summary>
        private static string IndexKey = "Index";
        private static string StageIndexKey = "StageIndex";
        private static string MonLvKey = "MonLv";
        private static string EnhanceLvKey = "EnhanceLv";
        private static string DropBoxEaKey = "DropBoxEa";
        private static string ChampHpKey = "ChampHp";
        private static string ChampAtkKey = "ChampAtk";
        private static string GroupTermKey = "GroupTerm";
        private static string DifficultyKey = "Difficulty";
        private static string ChampNameKey = "ChampName";
        private static string ChampSkDt1Key = "ChampSkDt1";
        private static string ChampSkDt2Key = "ChampSkDt2";
        private static string ChampSkDt3Key = "ChampSkDt3";
        private static string ChampSkDt4Key = "ChampSkDt4";
        private static string MonNumsKey = "MonNums";
        private static string RewardListKey = "RewardList";
        private static string DropBoxListKey = "DropBoxList";
        private static string DropBoxRateKey = "DropBoxRate";
        private static string MonNamesKey = "MonNames";
    }
}
