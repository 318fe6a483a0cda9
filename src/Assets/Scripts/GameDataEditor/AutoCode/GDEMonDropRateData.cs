/*
 * Holds one item of the MonDropRate schema and keeps its values in step with GDEDataManager's
 * store for that item's key. The item has four ints, three floats, a string and three lists.
 * Scalar properties write each change straight to the manager. The three lists are public fields
 * that are stored only when their Set_ method is called. Loading reads a dictionary and then
 * re-reads each field from the manager with the dictionary value as the fallback. Reset methods
 * restore a stored default and read it back, and the clone methods copy everything, lists
 * included, under a fresh GUID key.
 */
using System;
using GameDataEditor;
using System.Collections.Generic;

namespace GameDataEditor
{
    public class GDEMonDropRateData : IGDEData
    {
        private int _FirstWave;
        private int _FirstReturnCnt;
        private int _c;
        private int _f;
        private float _e;
        private float _g;
        private float _GetPercent;
        private string _IndexName;
        /// <summary>
        /// Editing these lists in place changes nothing in the manager until the matching Set_
        /// method writes the whole list under this item's key.
        /// </summary>
        public List<int> GetItemList;
        public List<float> DropPercent;
        public List<float> ItemCntList;

        public GDEMonDropRateData(string key)
            :base(key)
        {
            // Registers the key with the data manager under this object's schema name as soon as
            // the instance is built, including for clones.
            GDEDataManager.RegisterItem(this.SchemaName(), key);
         }

		public int FirstWave
		{
			get
			{
				return _FirstWave;
			}
			set
			{
				// Writes only on a change. Setting 3 when the field holds 3 stores nothing, and
				// neither does setting 0 on a fresh object.
				if (_FirstWave != value)
				{
					_FirstWave = value;
					GDEDataManager.SetInt(_key, FirstWaveKey, _FirstWave);
				}
			}
		}
		public int FirstReturnCnt
		{
			get
			{
				return _FirstReturnCnt;
			}
			set
			{
				if (_FirstReturnCnt != value)
				{
					_FirstReturnCnt = value;
					GDEDataManager.SetInt(_key, FirstReturnCntKey, _FirstReturnCnt);
				}
			}
		}
		public int c
		{
			get
			{
				return _c;
			}
			set
			{
				if (_c != value)
				{
					_c = value;
					GDEDataManager.SetInt(_key, cKey, _c);
				}
			}
		}
		public int f
		{
			get
			{
				return _f;
			}
			set
			{
				if (_f != value)
				{
					_f = value;
					GDEDataManager.SetInt(_key, fKey, _f);
				}
			}
		}
		public float e
		{
			get
			{
				return _e;
			}
			set
			{
				if (_e != value)
				{
					_e = value;
					GDEDataManager.SetFloat(_key, eKey, _e);
				}
			}
		}
		public float g
		{
			get
			{
				return _g;
			}
			set
			{
				if (_g != value)
				{
					_g = value;
					GDEDataManager.SetFloat(_key, gKey, _g);
				}
			}
		}
		public float GetPercent
		{
			get
			{
				return _GetPercent;
			}
			set
			{
				if (_GetPercent != value)
				{
					_GetPercent = value;
					GDEDataManager.SetFloat(_key, GetPercentKey, _GetPercent);
				}
			}
		}
		public string IndexName
		{
			get
			{
				return _IndexName;
			}
			set
			{
				// String inequality compares contents, so an equal string stores nothing.
				// Assigning null to a fresh object, whose field is already null, is not written
				// either.
				if (_IndexName != value)
				{
					_IndexName = value;
					GDEDataManager.SetString(_key, IndexNameKey, _IndexName);
				}
			}
		}
        /// <summary>
        /// Each method writes the current list under this item's key. Call it after changing a
        /// list's contents or after replacing the list, as ShallowClone does.
        /// </summary>
        public void Set_GetItemList() { GDEDataManager.SetIntList(_key, GetItemListKey, GetItemList);}
        public void Set_DropPercent() { GDEDataManager.SetFloatList(_key, DropPercentKey, DropPercent);}
        public void Set_ItemCntList() { GDEDataManager.SetFloatList(_key, ItemCntListKey, ItemCntList);}


        ///////////////////////////////////////////////////////////////////////
        //
        //    Load / Save Data
        //
        ///////////////////////////////////////////////////////////////////////


        private static string FirstWaveKey = "FirstWave";
        private static string FirstReturnCntKey = "FirstReturnCnt";
        private static string cKey = "c";
        private static string fKey = "f";
        private static string eKey = "e";
        private static string gKey = "g";
        private static string GetPercentKey = "GetPercent";
        private static string IndexNameKey = "IndexName";
        private static string GetItemListKey = "GetItemList";
        private static string DropPercentKey = "DropPercent";
        private static string ItemCntListKey = "ItemCntList";

        /// <summary>
        /// Convert this item into a relational dictionary.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            var dict = new Dictionary<string, object>();
		    // The schema tag goes in first, followed by each field merged in under its own key.
		    dict.Add("_gdeSchema", "MonDropRate");
		    dict.Merge(true, FirstWave.ToGDEDict(FirstWaveKey));
		    dict.Merge(true, FirstReturnCnt.ToGDEDict(FirstReturnCntKey));
		    dict.Merge(true, c.ToGDEDict(cKey));
		    dict.Merge(true, f.ToGDEDict(fKey));
		    dict.Merge(true, e.ToGDEDict(eKey));
		    dict.Merge(true, g.ToGDEDict(gKey));
		    dict.Merge(true, GetPercent.ToGDEDict(GetPercentKey));
		    dict.Merge(true, IndexName.ToGDEDict(IndexNameKey));
		    // The lists are read straight from the public fields, so in-place edits appear here
		    // even if no Set_ method has stored them.
		    dict.Merge(true, GetItemList.ToGDEDict(GetItemListKey));
		    dict.Merge(true, DropPercent.ToGDEDict(DropPercentKey));
		    dict.Merge(true, ItemCntList.ToGDEDict(ItemCntListKey));
            return dict;
        }

        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict = null)
        {
            _key = dataKey;
            // With no dictionary, the manager's getters decide each field, and the current values
            // serve as their fallbacks.
            if (dict == null)
                LoadFromSavedData(dataKey);
            else
            {
				dict.TryGetInt(FirstWaveKey, out _FirstWave);
				dict.TryGetInt(FirstReturnCntKey, out _FirstReturnCnt);
				dict.TryGetInt(cKey, out _c);
				dict.TryGetInt(fKey, out _f);
				dict.TryGetFloat(eKey, out _e);
				dict.TryGetFloat(gKey, out _g);
				dict.TryGetFloat(GetPercentKey, out _GetPercent);
				dict.TryGetString(IndexNameKey, out _IndexName);
				// The out arguments replace the public list references, so a list obtained from
				// this object before loading is no longer the one it uses.
				dict.TryGetIntList(GetItemListKey, out GetItemList);
				dict.TryGetFloatList(DropPercentKey, out DropPercent);
				dict.TryGetFloatList(ItemCntListKey, out ItemCntList);
                // This runs after the dictionary reads, so the dictionary values become the
                // fallbacks passed to the manager's getters.
                LoadFromSavedData(dataKey);
            }
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _FirstWave = GDEDataManager.GetInt(_key, FirstWaveKey, _FirstWave);
            _FirstReturnCnt = GDEDataManager.GetInt(_key, FirstReturnCntKey, _FirstReturnCnt);
            _c = GDEDataManager.GetInt(_key, cKey, _c);
            _f = GDEDataManager.GetInt(_key, fKey, _f);
            _e = GDEDataManager.GetFloat(_key, eKey, _e);
            _g = GDEDataManager.GetFloat(_key, gKey, _g);
            _GetPercent = GDEDataManager.GetFloat(_key, GetPercentKey, _GetPercent);
            _IndexName = GDEDataManager.GetString(_key, IndexNameKey, _IndexName);
            // Each list reference is replaced by what the manager's getter returns, with the
            // current list passed as its fallback.
            GetItemList = GDEDataManager.GetIntList(_key, GetItemListKey, GetItemList);
            DropPercent = GDEDataManager.GetFloatList(_key, DropPercentKey, DropPercent);
            ItemCntList = GDEDataManager.GetFloatList(_key, ItemCntListKey, ItemCntList);
        }

	    public GDEMonDropRateData ShallowClone()
		{
			// A fresh GUID key keeps the copy's stored values apart from those of the source item.
			string dataKey = System.Guid.NewGuid().ToString();
			var obj = new GDEMonDropRateData(dataKey);
				// Scalars go through the setters and are written under the new key, except values
				// that equal a fresh field, such as 0 or a null string.
				obj.FirstWave = FirstWave;
				obj.FirstReturnCnt = FirstReturnCnt;
				obj.c = c;
				obj.f = f;
				obj.e = e;
				obj.g = g;
				obj.GetPercent = GetPercent;
				obj.IndexName = IndexName;
					// Each list is copied into a new List so the clone and the source never share
					// one. The copy is then stored explicitly, because the list fields have no
					// setter.
					obj.GetItemList = new List<int>(GetItemList);
					obj.Set_GetItemList();
					obj.DropPercent = new List<float>(DropPercent);
					obj.Set_DropPercent();
					obj.ItemCntList = new List<float>(ItemCntList);
					obj.Set_ItemCntList();
			return obj;
		}

        public GDEMonDropRateData DeepClone()
		{
			// ShallowClone already gives the clone its own copies of lists whose elements are
			// plain ints and floats, so nothing further is shared.
			var obj = ShallowClone();
			return obj;
		}

        ///////////////////////////////////////////////////////////////////////
        //
        //    Reset Methods
        //
        ///////////////////////////////////////////////////////////////////////

		public void Reset_FirstWave()
		{
            // Restores the default in the manager first, then reads the item's dictionary back so
            // the field matches what is now stored.
            GDEDataManager.ResetToDefault(_key, FirstWaveKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt(FirstWaveKey, out _FirstWave);
		}
		public void Reset_FirstReturnCnt()
		{
            GDEDataManager.ResetToDefault(_key, FirstReturnCntKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt(FirstReturnCntKey, out _FirstReturnCnt);
		}
		public void Reset_c()
		{
            GDEDataManager.ResetToDefault(_key, cKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt(cKey, out _c);
		}
		public void Reset_f()
		{
            GDEDataManager.ResetToDefault(_key, fKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt(fKey, out _f);
		}
		public void Reset_e()
		{
            GDEDataManager.ResetToDefault(_key, eKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetFloat(eKey, out _e);
		}
		public void Reset_g()
		{
            GDEDataManager.ResetToDefault(_key, gKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetFloat(gKey, out _g);
		}
		public void Reset_GetPercent()
		{
            GDEDataManager.ResetToDefault(_key, GetPercentKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetFloat(GetPercentKey, out _GetPercent);
		}
		public void Reset_IndexName()
		{
            GDEDataManager.ResetToDefault(_key, IndexNameKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetString(IndexNameKey, out _IndexName);
		}

        /// <summary>
        /// The out argument assigns a new list reference, so code holding the old list keeps its
        /// pre-reset contents.
        /// </summary>
        public void Reset_GetItemList()
        {
            GDEDataManager.ResetToDefault(_key, GetItemListKey);
            GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetIntList(GetItemListKey, out GetItemList);
        }
        public void Reset_DropPercent()
        {
            GDEDataManager.ResetToDefault(_key, DropPercentKey);
            GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetFloatList(DropPercentKey, out DropPercent);
        }
        public void Reset_ItemCntList()
        {
            GDEDataManager.ResetToDefault(_key, ItemCntListKey);
            GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetFloatList(ItemCntListKey, out ItemCntList);
        }

		public void ResetAll()
        {
            // Resets each of the eleven stored keys before reloading, so every field, lists
            // included, returns to its default.
            GDEDataManager.ResetToDefault(_key, IndexNameKey);
            GDEDataManager.ResetToDefault(_key, FirstWaveKey);
            GDEDataManager.ResetToDefault(_key, FirstReturnCntKey);
            GDEDataManager.ResetToDefault(_key, cKey);
            GDEDataManager.ResetToDefault(_key, eKey);
            GDEDataManager.ResetToDefault(_key, fKey);
            GDEDataManager.ResetToDefault(_key, gKey);
            GDEDataManager.ResetToDefault(_key, GetPercentKey);
            GDEDataManager.ResetToDefault(_key, GetItemListKey);
            GDEDataManager.ResetToDefault(_key, DropPercentKey);
            GDEDataManager.ResetToDefault(_key, ItemCntListKey);
            // LoadFromDict copies the dictionary values into the fields, then lets the manager's
            // getters re-read each one with those values as fallbacks.
            GDEDataManager.Get(_key, out Dictionary<string, object> dict);
            LoadFromDict(_key, dict);
        }


    }
}
