/*
 * Holds four integer values for one item of the NeedStone schema and keeps them in step with
 * GDEDataManager's store for that item's key. Setters write changed values straight to the
 * manager. LoadFromDict fills the fields from a dictionary, then re-reads each one from the
 * manager with the dictionary value as the fallback. Reset methods restore a stored default and
 * read it back, and both clone methods produce a copy under a fresh GUID key.
 */
using System;
using GameDataEditor;
using System.Collections.Generic;

namespace GameDataEditor
{
    public class GDENeedStoneData : IGDEData
    {
        private int _Level;
        private int _NeedStoneCnt;
        private int _NeedStoneCnt2;
        private int _NeedStoneCnt3;

        public GDENeedStoneData(string key)
            :base(key)
        {
            // Registers the key with the data manager under this object's schema name as soon as
            // the instance is built, clones included.
            GDEDataManager.RegisterItem(this.SchemaName(), key);
         }

		public int Level
		{
			get
			{
				return _Level;
			}
			set
			{
				// Writes to the manager only on a real change. Setting Level to 0 on a fresh
				// object, or to its current value, stores nothing.
				if (_Level != value)
				{
					_Level = value;
					GDEDataManager.SetInt(_key, LevelKey, _Level);
				}
			}
		}
		public int NeedStoneCnt
		{
			get
			{
				return _NeedStoneCnt;
			}
			set
			{
				if (_NeedStoneCnt != value)
				{
					_NeedStoneCnt = value;
					GDEDataManager.SetInt(_key, NeedStoneCntKey, _NeedStoneCnt);
				}
			}
		}
		public int NeedStoneCnt2
		{
			get
			{
				return _NeedStoneCnt2;
			}
			set
			{
				if (_NeedStoneCnt2 != value)
				{
					_NeedStoneCnt2 = value;
					GDEDataManager.SetInt(_key, NeedStoneCnt2Key, _NeedStoneCnt2);
				}
			}
		}
		public int NeedStoneCnt3
		{
			get
			{
				return _NeedStoneCnt3;
			}
			set
			{
				if (_NeedStoneCnt3 != value)
				{
					_NeedStoneCnt3 = value;
					GDEDataManager.SetInt(_key, NeedStoneCnt3Key, _NeedStoneCnt3);
				}
			}
		}


        ///////////////////////////////////////////////////////////////////////
        //
        //    Load / Save Data
        //
        ///////////////////////////////////////////////////////////////////////


        private static string LevelKey = "Level";
        private static string NeedStoneCntKey = "NeedStoneCnt";
        private static string NeedStoneCnt2Key = "NeedStoneCnt2";
        private static string NeedStoneCnt3Key = "NeedStoneCnt3";

        /// <summary>
        /// Convert this item into a relational dictionary.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            var dict = new Dictionary<string, object>();
		    // The schema tag goes in first, then each field is merged in, read through the public
		    // properties.
		    dict.Add("_gdeSchema", "NeedStone");
		    dict.Merge(true, Level.ToGDEDict(LevelKey));
		    dict.Merge(true, NeedStoneCnt.ToGDEDict(NeedStoneCntKey));
		    dict.Merge(true, NeedStoneCnt2.ToGDEDict(NeedStoneCnt2Key));
		    dict.Merge(true, NeedStoneCnt3.ToGDEDict(NeedStoneCnt3Key));
            return dict;
        }

        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict = null)
        {
            _key = dataKey;
            // With no dictionary, the manager's getters decide each field, and the current field
            // values serve as their fallbacks.
            if (dict == null)
                LoadFromSavedData(dataKey);
            else
            {
				dict.TryGetInt(LevelKey, out _Level);
				dict.TryGetInt(NeedStoneCntKey, out _NeedStoneCnt);
				dict.TryGetInt(NeedStoneCnt2Key, out _NeedStoneCnt2);
				dict.TryGetInt(NeedStoneCnt3Key, out _NeedStoneCnt3);
                // This runs after the dictionary reads, so the dictionary values become the
                // fallbacks passed to the manager's getters rather than the final word.
                LoadFromSavedData(dataKey);
            }
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _Level = GDEDataManager.GetInt(_key, LevelKey, _Level);
            _NeedStoneCnt = GDEDataManager.GetInt(_key, NeedStoneCntKey, _NeedStoneCnt);
            _NeedStoneCnt2 = GDEDataManager.GetInt(_key, NeedStoneCnt2Key, _NeedStoneCnt2);
            _NeedStoneCnt3 = GDEDataManager.GetInt(_key, NeedStoneCnt3Key, _NeedStoneCnt3);
        }

	    public GDENeedStoneData ShallowClone()
		{
			// A fresh GUID key keeps the copy's stored values apart from those of the source item.
			string dataKey = System.Guid.NewGuid().ToString();
			var obj = new GDENeedStoneData(dataKey);
				// Values are copied through the setters so they are written under the new key. A 0
				// equals the new field and is not written.
				obj.Level = Level;
				obj.NeedStoneCnt = NeedStoneCnt;
				obj.NeedStoneCnt2 = NeedStoneCnt2;
				obj.NeedStoneCnt3 = NeedStoneCnt3;
			return obj;
		}

        public GDENeedStoneData DeepClone()
		{
			// Every field is an int, so ShallowClone already leaves nothing shared to copy.
			var obj = ShallowClone();
			return obj;
		}

        ///////////////////////////////////////////////////////////////////////
        //
        //    Reset Methods
        //
        ///////////////////////////////////////////////////////////////////////

		public void Reset_Level()
		{
            // Restores the default in the manager first, then reads the item's dictionary back so
            // the field matches what is now stored.
            GDEDataManager.ResetToDefault(_key, LevelKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt(LevelKey, out _Level);
		}
		public void Reset_NeedStoneCnt()
		{
            GDEDataManager.ResetToDefault(_key, NeedStoneCntKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt(NeedStoneCntKey, out _NeedStoneCnt);
		}
		public void Reset_NeedStoneCnt2()
		{
            GDEDataManager.ResetToDefault(_key, NeedStoneCnt2Key);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt(NeedStoneCnt2Key, out _NeedStoneCnt2);
		}
		public void Reset_NeedStoneCnt3()
		{
            GDEDataManager.ResetToDefault(_key, NeedStoneCnt3Key);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt(NeedStoneCnt3Key, out _NeedStoneCnt3);
		}
		public void ResetAll()
        {
            // Resets all four keys before a single reload, so the dictionary fetched afterwards
            // already holds every default.
            GDEDataManager.ResetToDefault(_key, LevelKey);
            GDEDataManager.ResetToDefault(_key, NeedStoneCntKey);
            GDEDataManager.ResetToDefault(_key, NeedStoneCnt2Key);
            GDEDataManager.ResetToDefault(_key, NeedStoneCnt3Key);
            GDEDataManager.Get(_key, out Dictionary<string, object> dict);
            // LoadFromDict copies the dictionary values into the fields, then lets the manager's
            // getters re-read each one with those values as fallbacks.
            LoadFromDict(_key, dict);
        }


    }
}
