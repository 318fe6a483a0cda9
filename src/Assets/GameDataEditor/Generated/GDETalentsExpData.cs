/*
 * Holds one TalentsExp record, an LV and an Exp integer, mirrored in GDEDataManager under this
 * item's key. Setters write only on change, loading fills the fields directly and then runs them
 * through LoadFromSavedData, and the clone and reset methods follow the same pattern as the other
 * schemas.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
	public class GDETalentsExpData : IGDEData
	{
		public GDETalentsExpData ( string key )
			: base (key )
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}
	
		// constants
		// common
		private static string LVKey = "LV";
		private static string ExpKey = "Exp";
	
	
		// backing vars
		// common
		private int _LV;
		private int _Exp;
	
	
		// member vars accessors
		// common
		public int LV
		{
			set
			{
				// Assigning the LV the item already has makes no SetInt call.
				if ( _LV != value )
				{
					_LV = value;
					GDEDataManager.SetInt(_key, LVKey, _LV);
				}
			}
	
			get
			{
				return _LV;
			}
		}
	
	
		public int Exp
		{
			set
			{
				if ( _Exp != value )
				{
					_Exp = value;
					GDEDataManager.SetInt(_key, ExpKey, _Exp);
				}
			}
	
			get
			{
				return _Exp;
			}
		}
	
	
		// data save/load methods
		public override Dictionary<string, object> SaveToDict()
		{
			Dictionary<string, object> newDict = new Dictionary<string, object>();
	
			newDict.Add("_gdeSchema", "TalentsExp");
	
			// common
			newDict.Merge(true, LV.ToGDEDict(GDETalentsExpData.LVKey));
			newDict.Merge(true, Exp.ToGDEDict(GDETalentsExpData.ExpKey));
	
			return newDict;
		}
	
		// allow class to update anything custom after LoadFromDict() is called
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}
	
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
	
			// common
			dict.TryGetInt(GDETalentsExpData.LVKey, out _LV);
			dict.TryGetInt(GDETalentsExpData.ExpKey, out _Exp);
	
			LoadFromSavedData(dataKey);
		}
	
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
	
			// common
			_LV = GDEDataManager.GetInt(_key, GDETalentsExpData.LVKey, _LV);
			// The current value is passed as the third argument, and the field takes whatever
			// GDEDataManager returns.
			_Exp = GDEDataManager.GetInt(_key, GDETalentsExpData.ExpKey, _Exp);
		}
	
		public GDETalentsExpData ShallowClone()
		{
			// The clone gets a fresh GUID key; its setters skip any value of 0, since that is the
			// new object's default.
			Guid guid = Guid.NewGuid();
			string newKey = guid.ToString();
	
			GDETalentsExpData clonedData = new GDETalentsExpData(newKey);
	
			// common
			clonedData.LV = LV;
			clonedData.Exp = Exp;
	
			return clonedData;
		}
	
		public GDETalentsExpData DeepClone()
		{
			// Both fields are ints, so the shallow copy is already complete.
			GDETalentsExpData clonedData = ShallowClone();
	
			return clonedData;
		}
	
		// reset methods
		// common
		public void Reset_LV()
		{
			// Resets only LV and rereads it from the item's dictionary.
			GDEDataManager.ResetToDefault(_key, GDETalentsExpData.LVKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(GDETalentsExpData.LVKey, out _LV);
		}
	
		public void Reset_Exp()
		{
			GDEDataManager.ResetToDefault(_key, GDETalentsExpData.ExpKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(GDETalentsExpData.ExpKey, out _Exp);
		}

		// reset all vars to prototype in db
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, GDETalentsExpData.LVKey);
			GDEDataManager.ResetToDefault(_key, GDETalentsExpData.ExpKey);
	
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
	
			// Rereads both fields after the two resets; a null dictionary falls through to
			// LoadFromSavedData.
			LoadFromDict(_key, dict);
		}
	}
}
