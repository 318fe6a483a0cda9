/*
 * Holds four integer values for one item of the NeedStone schema and keeps them in step with
 * GDEDataManager's store for that item's key. Setters write changed values through to the manager.
 * LoadFromDict fills the fields from a dictionary, then re-reads each one from the manager with
 * the dictionary value as the fallback. Reset methods restore a stored default and read it back,
 * and both clone methods produce a copy under a fresh GUID key.
 */
using System;
using GameDataEditor;
using System.Collections.Generic;

namespace GameDataEditor
{
    public class GDELayerData : IGDEData
    {
        private float _layerIndex;
        private float _zAxis;
        private float _yAxis;

        public GDELayerData(string key)
            :base(key)
        {
            // Registers the key with the data manager under this object's schema name, so each
            // instance, clones included, is registered as soon as it is constructed.
            GDEDataManager.RegisterItem(this.SchemaName(), key);
         }

		public float layerIndex
		{
			get
			{
				return _layerIndex;
			}
			set
			{
				// Writes to the manager only on a real change. Assigning the value a field already
				// holds, such as 0 to a fresh object, stores nothing.
				if (_layerIndex != value)
				{
					_layerIndex = value;
					GDEDataManager.SetFloat(_key, layerIndexKey, _layerIndex);
				}
			}
		}
		public float zAxis
		{
			get
			{
				return _zAxis;
			}
			set
			{
				if (_zAxis != value)
				{
					_zAxis = value;
					GDEDataManager.SetFloat(_key, zAxisKey, _zAxis);
				}
			}
		}
		public float yAxis
		{
			get
			{
				return _yAxis;
			}
			set
			{
				if (_yAxis != value)
				{
					_yAxis = value;
					GDEDataManager.SetFloat(_key, yAxisKey, _yAxis);
				}
			}
		}


        ///////////////////////////////////////////////////////////////////////
        //
        //    Load / Save Data
        //
        ///////////////////////////////////////////////////////////////////////


        private static string layerIndexKey = "layerIndex";
        private static string zAxisKey = "zAxis";
        private static string yAxisKey = "yAxis";

        /// <summary>
        /// Convert this item into a relational dictionary.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            var dict = new Dictionary<string, object>();
		    // The schema tag goes in first, then each field is merged in, read through the public
		    // properties.
		    dict.Add("_gdeSchema", "Layer");
		    dict.Merge(true, layerIndex.ToGDEDict(layerIndexKey));
		    dict.Merge(true, zAxis.ToGDEDict(zAxisKey));
		    dict.Merge(true, yAxis.ToGDEDict(yAxisKey));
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
				dict.TryGetFloat(layerIndexKey, out _layerIndex);
				dict.TryGetFloat(zAxisKey, out _zAxis);
				dict.TryGetFloat(yAxisKey, out _yAxis);
                // This runs after the dictionary reads, so the dictionary values become the
                // fallbacks passed to the manager's getters rather than the final word.
                LoadFromSavedData(dataKey);
            }
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _layerIndex = GDEDataManager.GetFloat(_key, layerIndexKey, _layerIndex);
            _zAxis = GDEDataManager.GetFloat(_key, zAxisKey, _zAxis);
            _yAxis = GDEDataManager.GetFloat(_key, yAxisKey, _yAxis);
        }

	    public GDELayerData ShallowClone()
		{
			// A fresh GUID key keeps the copy's stored values apart from those of the source item.
			string dataKey = System.Guid.NewGuid().ToString();
			var obj = new GDELayerData(dataKey);
				// Values are copied through the setters so they are written under the new key. A
				// value of 0 equals the new field and is not written.
				obj.layerIndex = layerIndex;
				obj.zAxis = zAxis;
				obj.yAxis = yAxis;
			return obj;
		}

        public GDELayerData DeepClone()
		{
			// Every field is a float, so ShallowClone already leaves nothing shared to copy.
			var obj = ShallowClone();
			return obj;
		}

        ///////////////////////////////////////////////////////////////////////
        //
        //    Reset Methods
        //
        ///////////////////////////////////////////////////////////////////////

		public void Reset_layerIndex()
		{
            // Restores the default in the manager first, then reads the item's dictionary back so
            // the field matches what is now stored.
            GDEDataManager.ResetToDefault(_key, layerIndexKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetFloat(layerIndexKey, out _layerIndex);
		}
		public void Reset_zAxis()
		{
            GDEDataManager.ResetToDefault(_key, zAxisKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetFloat(zAxisKey, out _zAxis);
		}
		public void Reset_yAxis()
		{
            GDEDataManager.ResetToDefault(_key, yAxisKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetFloat(yAxisKey, out _yAxis);
		}
		public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, layerIndexKey);
            GDEDataManager.ResetToDefault(_key, zAxisKey);
            GDEDataManager.ResetToDefault(_key, yAxisKey);
            GDEDataManager.Get(_key, out Dictionary<string, object> dict);
            // LoadFromDict copies the dictionary values into the fields, then lets the manager's
            // getters re-read each one with those values as fallbacks.
            LoadFromDict(_key, dict);
        }


    }
}
