/*
 * Holds one record of the "EtcValues" schema as twenty-two typed fields: fourteen ints, four
 * floats and four int lists. Each field is mirrored in GDEDataManager under the pair (item key,
 * field key). Scalar property setters write through to the manager immediately, but the lists only
 * write when their Set_ method is called. Loading runs in two layers: LoadFromDict reads the
 * schema's dictionary, then LoadFromSavedData lays any values stored in the manager over it. Reset
 * methods restore the manager's defaults and re-read the affected fields. The static key strings
 * tie these paths together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
namespace GameDataEditor
{
	/// <summary>
	/// The constructor passes the key to the base class, which exposes it as _key. Every
	/// GDEDataManager call here is addressed by _key, so an instance only reads and writes its own
	/// entries.
	/// </summary>
	public class GDEEtcValuesData : IGDEData
	{
		/// <summary>
		/// These backing fields are assigned directly by the load and reset paths, which skips the
		/// manager write that the public setters perform.
		/// </summary>
		private int _StoneRimit;
		private int _GoldRimit;
		private int _StorageNeedGold;
		private int _StorageNeedRes;
		private int _KeyBasicCnt;
		private int _KeyNeedStone;
		private int _KeyUpMaxCnt;
		private int _KeyMaxCnt;
		private int _KeyCoolTime;
		private int _KeyAdsMaxCnt;
		private int _KeyAdsPlusCnt;
		private int _BoxStorageCnt;
		private int _BoxUpCnt;
		private int _StorageMaxCnt;
		/// <summary>
		/// The float fields go through the same write-through path as the ints, but they use
		/// SetFloat, GetFloat and TryGetFloat.
		/// </summary>
		private float _MonGemRate;
		private float _UpgradeVal1;
		private float _UpgradeVal2;
		private float _DropValue;
		/// <summary>
		/// The lists are public fields with no setter logic. Editing their contents or replacing
		/// them changes only this object until the matching Set_ method pushes them to
		/// GDEDataManager.
		/// </summary>
		public List<int> RimitList;
		public List<int> IdentityPrice;
		public List<int> EquipmentWave;
		public List<int> GemWave;
		/// <summary>
		/// The item is registered with the manager under its schema name and key as soon as it is
		/// built, before any field holds data.
		/// </summary>
		public GDEEtcValuesData (string key) : base(key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}
		/// <summary>
		/// The pattern of this property is repeated for every scalar. Reading returns the cached
		/// field. Writing stores the value and persists it under (_key, StoneRimitKey).
		/// </summary>
		public int StoneRimit
		{
			get { return _StoneRimit; }
			set { 
				// An equal value is ignored, so assigning the same number twice causes only one
				// SetInt call. For example, assigning 0 to a new object whose field is still 0
				// writes nothing.
				if(_StoneRimit != value)
				{
					_StoneRimit = value;
					GDEDataManager.SetInt(_key, StoneRimitKey, _StoneRimit);
				}
			}
		}
		public int GoldRimit
		{
			get { return _GoldRimit; }
			set { 
				if(_GoldRimit != value)
				{
					_GoldRimit = value;
					GDEDataManager.SetInt(_key, GoldRimitKey, _GoldRimit);
				}
			}
		}
		public int StorageNeedGold
		{
			get { return _StorageNeedGold; }
			set { 
				if(_StorageNeedGold != value)
				{
					_StorageNeedGold = value;
					GDEDataManager.SetInt(_key, StorageNeedGoldKey, _StorageNeedGold);
				}
			}
		}
		public int StorageNeedRes
		{
			get { return _StorageNeedRes; }
			set { 
				if(_StorageNeedRes != value)
				{
					_StorageNeedRes = value;
					GDEDataManager.SetInt(_key, StorageNeedResKey, _StorageNeedRes);
				}
			}
		}
		public int KeyBasicCnt
		{
			get { return _KeyBasicCnt; }
			set { 
				if(_KeyBasicCnt != value)
				{
					_KeyBasicCnt = value;
					GDEDataManager.SetInt(_key, KeyBasicCntKey, _KeyBasicCnt);
				}
			}
		}
		public int KeyNeedStone
		{
			get { return _KeyNeedStone; }
			set { 
				if(_KeyNeedStone != value)
				{
					_KeyNeedStone = value;
					GDEDataManager.SetInt(_key, KeyNeedStoneKey, _KeyNeedStone);
				}
			}
		}
		public int KeyUpMaxCnt
		{
			get { return _KeyUpMaxCnt; }
			set { 
				if(_KeyUpMaxCnt != value)
				{
					_KeyUpMaxCnt = value;
					GDEDataManager.SetInt(_key, KeyUpMaxCntKey, _KeyUpMaxCnt);
				}
			}
		}
		public int KeyMaxCnt
		{
			get { return _KeyMaxCnt; }
			set { 
				if(_KeyMaxCnt != value)
				{
					_KeyMaxCnt = value;
					GDEDataManager.SetInt(_key, KeyMaxCntKey, _KeyMaxCnt);
				}
			}
		}
		public int KeyCoolTime
		{
			get { return _KeyCoolTime; }
			set { 
				if(_KeyCoolTime != value)
				{
					_KeyCoolTime = value;
					GDEDataManager.SetInt(_key, KeyCoolTimeKey, _KeyCoolTime);
				}
			}
		}
		public int KeyAdsMaxCnt
		{
			get { return _KeyAdsMaxCnt; }
			set { 
				if(_KeyAdsMaxCnt != value)
				{
					_KeyAdsMaxCnt = value;
					GDEDataManager.SetInt(_key, KeyAdsMaxCntKey, _KeyAdsMaxCnt);
				}
			}
		}
		public int KeyAdsPlusCnt
		{
			get { return _KeyAdsPlusCnt; }
			set { 
				if(_KeyAdsPlusCnt != value)
				{
					_KeyAdsPlusCnt = value;
					GDEDataManager.SetInt(_key, KeyAdsPlusCntKey, _KeyAdsPlusCnt);
				}
			}
		}
		public int BoxStorageCnt
		{
			get { return _BoxStorageCnt; }
			set { 
				if(_BoxStorageCnt != value)
				{
					_BoxStorageCnt = value;
					GDEDataManager.SetInt(_key, BoxStorageCntKey, _BoxStorageCnt);
				}
			}
		}
		public int BoxUpCnt
		{
			get { return _BoxUpCnt; }
			set { 
				if(_BoxUpCnt != value)
				{
					_BoxUpCnt = value;
					GDEDataManager.SetInt(_key, BoxUpCntKey, _BoxUpCnt);
				}
			}
		}
		public int StorageMaxCnt
		{
			get { return _StorageMaxCnt; }
			set { 
				if(_StorageMaxCnt != value)
				{
					_StorageMaxCnt = value;
					GDEDataManager.SetInt(_key, StorageMaxCntKey, _StorageMaxCnt);
				}
			}
		}
		/// <summary>
		/// For floats, the inequality test is exact. 0.1f and 0.10000001f count as different and
		/// both get written. NaN is never equal to itself, so assigning NaN writes every time.
		/// </summary>
		public float MonGemRate
		{
			get { return _MonGemRate; }
			set { 
				if(_MonGemRate != value)
				{
					_MonGemRate = value;
					GDEDataManager.SetFloat(_key, MonGemRateKey, _MonGemRate);
				}
			}
		}
		public float UpgradeVal1
		{
			get { return _UpgradeVal1; }
			set { 
				if(_UpgradeVal1 != value)
				{
					_UpgradeVal1 = value;
					GDEDataManager.SetFloat(_key, UpgradeVal1Key, _UpgradeVal1);
				}
			}
		}
		public float UpgradeVal2
		{
			get { return _UpgradeVal2; }
			set { 
				if(_UpgradeVal2 != value)
				{
					_UpgradeVal2 = value;
					GDEDataManager.SetFloat(_key, UpgradeVal2Key, _UpgradeVal2);
				}
			}
		}
		public float DropValue
		{
			get { return _DropValue; }
			set { 
				if(_DropValue != value)
				{
					_DropValue = value;
					GDEDataManager.SetFloat(_key, DropValueKey, _DropValue);
				}
			}
		}
		/// <summary>
		/// Call this after changing RimitList in place. Otherwise the manager keeps the previous
		/// contents, and the next LoadFromSavedData replaces the edited list with the stored one.
		/// </summary>
		public void Set_RimitList()
		{
			GDEDataManager.SetIntList(_key, RimitListKey, RimitList);
		}
		/// <summary>
		/// Pushes IdentityPrice to the manager under this item's key. The same rule applies as for
		/// RimitList: in-place edits stay local until this is called.
		/// </summary>
		public void Set_IdentityPrice()
		{
			GDEDataManager.SetIntList(_key, IdentityPriceKey, IdentityPrice);
		}
		/// <summary>
		/// Pushes EquipmentWave to the manager so it survives the next LoadFromSavedData.
		/// </summary>
		public void Set_EquipmentWave()
		{
			GDEDataManager.SetIntList(_key, EquipmentWaveKey, EquipmentWave);
		}
		/// <summary>
		/// Pushes GemWave to the manager under (_key, GemWaveKey).
		/// </summary>
		public void Set_GemWave()
		{
			GDEDataManager.SetIntList(_key, GemWaveKey, GemWave);
		}
		
		/// <summary>
		/// Builds a dictionary from the in-memory values, read through the properties and list
		/// fields, not from the manager. Each value is merged in under its field key, next to a
		/// schema marker.
		/// </summary>
		public override Dictionary<string, object> SaveToDict()
		{
			var dict = new Dictionary<string, object>();
			// The "_gdeSchema" entry names the schema of the record, apart from the twenty-two
			// field entries.
			dict.Add("_gdeSchema", "EtcValues");
			dict.Merge(StoneRimit.ToGDEDict(StoneRimitKey));
			dict.Merge(GoldRimit.ToGDEDict(GoldRimitKey));
			dict.Merge(StorageNeedGold.ToGDEDict(StorageNeedGoldKey));
			dict.Merge(StorageNeedRes.ToGDEDict(StorageNeedResKey));
			dict.Merge(KeyBasicCnt.ToGDEDict(KeyBasicCntKey));
			dict.Merge(KeyNeedStone.ToGDEDict(KeyNeedStoneKey));
			dict.Merge(KeyUpMaxCnt.ToGDEDict(KeyUpMaxCntKey));
			dict.Merge(KeyMaxCnt.ToGDEDict(KeyMaxCntKey));
			dict.Merge(KeyCoolTime.ToGDEDict(KeyCoolTimeKey));
			dict.Merge(KeyAdsMaxCnt.ToGDEDict(KeyAdsMaxCntKey));
			dict.Merge(KeyAdsPlusCnt.ToGDEDict(KeyAdsPlusCntKey));
			dict.Merge(BoxStorageCnt.ToGDEDict(BoxStorageCntKey));
			dict.Merge(BoxUpCnt.ToGDEDict(BoxUpCntKey));
			dict.Merge(StorageMaxCnt.ToGDEDict(StorageMaxCntKey));
			dict.Merge(MonGemRate.ToGDEDict(MonGemRateKey));
			dict.Merge(UpgradeVal1.ToGDEDict(UpgradeVal1Key));
			dict.Merge(UpgradeVal2.ToGDEDict(UpgradeVal2Key));
			dict.Merge(DropValue.ToGDEDict(DropValueKey));
			// The lists are passed as they currently stand, including any in-place edits that were
			// never pushed with their Set_ method.
			dict.Merge(RimitList.ToGDEDict(RimitListKey));
			dict.Merge(IdentityPrice.ToGDEDict(IdentityPriceKey));
			dict.Merge(EquipmentWave.ToGDEDict(EquipmentWaveKey));
			dict.Merge(GemWave.ToGDEDict(GemWaveKey));
			return dict;
		}
		
		/// <summary>
		/// The body is empty. Every field here is an int, float or int list, and none refers to
		/// another item.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}
		
		
		/// <summary>
		/// Records dataKey as the item key first, because LoadFromSavedData and every later setter
		/// address the manager with _key.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			// With no dictionary, the fields keep their current values and only stored values from
			// the manager are applied.
			if (dict == null)
				LoadFromSavedData(dataKey);
			else
			{
				// Dictionary values are read first as the base layer. Trace: the dictionary gives
				// StoneRimit 5 and nothing is saved, so the result is 5. The dictionary gives 5
				// and 8 was saved through the setter, so the result is 8.
				dict.TryGetInt(StoneRimitKey, out _StoneRimit);
				dict.TryGetInt(GoldRimitKey, out _GoldRimit);
				dict.TryGetInt(StorageNeedGoldKey, out _StorageNeedGold);
				dict.TryGetInt(StorageNeedResKey, out _StorageNeedRes);
				dict.TryGetInt(KeyBasicCntKey, out _KeyBasicCnt);
				dict.TryGetInt(KeyNeedStoneKey, out _KeyNeedStone);
				dict.TryGetInt(KeyUpMaxCntKey, out _KeyUpMaxCnt);
				dict.TryGetInt(KeyMaxCntKey, out _KeyMaxCnt);
				dict.TryGetInt(KeyCoolTimeKey, out _KeyCoolTime);
				dict.TryGetInt(KeyAdsMaxCntKey, out _KeyAdsMaxCnt);
				dict.TryGetInt(KeyAdsPlusCntKey, out _KeyAdsPlusCnt);
				dict.TryGetInt(BoxStorageCntKey, out _BoxStorageCnt);
				dict.TryGetInt(BoxUpCntKey, out _BoxUpCnt);
				dict.TryGetInt(StorageMaxCntKey, out _StorageMaxCnt);
				dict.TryGetFloat(MonGemRateKey, out _MonGemRate);
				dict.TryGetFloat(UpgradeVal1Key, out _UpgradeVal1);
				dict.TryGetFloat(UpgradeVal2Key, out _UpgradeVal2);
				dict.TryGetFloat(DropValueKey, out _DropValue);
				dict.TryGetIntList(RimitListKey, out RimitList);
				dict.TryGetIntList(IdentityPriceKey, out IdentityPrice);
				dict.TryGetIntList(EquipmentWaveKey, out EquipmentWave);
				dict.TryGetIntList(GemWaveKey, out GemWave);
				// This call must come after the dictionary reads. Otherwise the dictionary values
				// would overwrite the values stored in the manager instead of serving as their
				// fallback.
				LoadFromSavedData(dataKey);
			}
		}
		
		/// <summary>
		/// Each field is fetched from the manager, with the field's current value passed as the
		/// default argument. The dictionary or earlier value is therefore what the caller supplies
		/// when the manager holds nothing for that key.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			// _key was set just above, so these reads use the key passed in, even if the object
			// was created under another one.
			_StoneRimit = GDEDataManager.GetInt(_key, StoneRimitKey, _StoneRimit);
			_GoldRimit = GDEDataManager.GetInt(_key, GoldRimitKey, _GoldRimit);
			_StorageNeedGold = GDEDataManager.GetInt(_key, StorageNeedGoldKey, _StorageNeedGold);
			_StorageNeedRes = GDEDataManager.GetInt(_key, StorageNeedResKey, _StorageNeedRes);
			_KeyBasicCnt = GDEDataManager.GetInt(_key, KeyBasicCntKey, _KeyBasicCnt);
			_KeyNeedStone = GDEDataManager.GetInt(_key, KeyNeedStoneKey, _KeyNeedStone);
			_KeyUpMaxCnt = GDEDataManager.GetInt(_key, KeyUpMaxCntKey, _KeyUpMaxCnt);
			_KeyMaxCnt = GDEDataManager.GetInt(_key, KeyMaxCntKey, _KeyMaxCnt);
			_KeyCoolTime = GDEDataManager.GetInt(_key, KeyCoolTimeKey, _KeyCoolTime);
			_KeyAdsMaxCnt = GDEDataManager.GetInt(_key, KeyAdsMaxCntKey, _KeyAdsMaxCnt);
			_KeyAdsPlusCnt = GDEDataManager.GetInt(_key, KeyAdsPlusCntKey, _KeyAdsPlusCnt);
			_BoxStorageCnt = GDEDataManager.GetInt(_key, BoxStorageCntKey, _BoxStorageCnt);
			_BoxUpCnt = GDEDataManager.GetInt(_key, BoxUpCntKey, _BoxUpCnt);
			_StorageMaxCnt = GDEDataManager.GetInt(_key, StorageMaxCntKey, _StorageMaxCnt);
			_MonGemRate = GDEDataManager.GetFloat(_key, MonGemRateKey, _MonGemRate);
			_UpgradeVal1 = GDEDataManager.GetFloat(_key, UpgradeVal1Key, _UpgradeVal1);
			_UpgradeVal2 = GDEDataManager.GetFloat(_key, UpgradeVal2Key, _UpgradeVal2);
			_DropValue = GDEDataManager.GetFloat(_key, DropValueKey, _DropValue);
			// The lists follow the same rule as the scalars. The current list reference is passed
			// as the default for GetIntList.
			RimitList = GDEDataManager.GetIntList(_key, RimitListKey, RimitList);
			IdentityPrice = GDEDataManager.GetIntList(_key, IdentityPriceKey, IdentityPrice);
			EquipmentWave = GDEDataManager.GetIntList(_key, EquipmentWaveKey, EquipmentWave);
			GemWave = GDEDataManager.GetIntList(_key, GemWaveKey, GemWave);
		}
		
		/// <summary>
		/// Builds an independent copy under a fresh key. The copy starts registered with all fields
		/// at their defaults and is then filled in through the public setters.
		/// </summary>
		public GDEEtcValuesData ShallowClone()
		{
			// A new GUID gives the copy a key of its own, so writes to the copy do not land on
			// this item's entries in the manager.
			string key = Guid.NewGuid().ToString();
			var data = new GDEEtcValuesData(key);
			
			// Copying goes through the setters, so each differing value is also persisted under
			// the new key. Values equal to the new object's starting value, such as 0, skip the
			// write.
			data.StoneRimit = StoneRimit;
			data.GoldRimit = GoldRimit;
			data.StorageNeedGold = StorageNeedGold;
			data.StorageNeedRes = StorageNeedRes;
			data.KeyBasicCnt = KeyBasicCnt;
			data.KeyNeedStone = KeyNeedStone;
			data.KeyUpMaxCnt = KeyUpMaxCnt;
			data.KeyMaxCnt = KeyMaxCnt;
			data.KeyCoolTime = KeyCoolTime;
			data.KeyAdsMaxCnt = KeyAdsMaxCnt;
			data.KeyAdsPlusCnt = KeyAdsPlusCnt;
			data.BoxStorageCnt = BoxStorageCnt;
			data.BoxUpCnt = BoxUpCnt;
			data.StorageMaxCnt = StorageMaxCnt;
			data.MonGemRate = MonGemRate;
			data.UpgradeVal1 = UpgradeVal1;
			data.UpgradeVal2 = UpgradeVal2;
			data.DropValue = DropValue;
			// Each list is copied into a new List<int> before it is stored, so later edits to the
			// clone's list do not affect this object's list. A null list makes the List<int>
			// constructor throw ArgumentNullException.
			data.RimitList = new List<int>(RimitList);
			// Persisting right after the copy puts the cloned list in the manager. Without it, the
			// copy's list would stay only in memory.
			data.Set_RimitList();
			data.IdentityPrice = new List<int>(IdentityPrice);
			data.Set_IdentityPrice();
			data.EquipmentWave = new List<int>(EquipmentWave);
			data.Set_EquipmentWave();
			data.GemWave = new List<int>(GemWave);
			data.Set_GemWave();
			return data;
		}
		
		/// <summary>
		/// Returns ShallowClone's result unchanged. That clone copies all value fields and gives
		/// each list its own List&lt;int&gt;, so it shares no mutable state with this object.
		/// </summary>
		public GDEEtcValuesData DeepClone()
		{
			var data = ShallowClone();
			return data;
		}
		/// <summary>
		/// Restores one field to its default in the manager, then refreshes the cached field from
		/// the item dictionary returned by GDEDataManager.Get. The property setter is not used, so
		/// nothing is written back.
		/// </summary>
		public void Reset_StoneRimit()
		{
			GDEDataManager.ResetToDefault(_key, StoneRimitKey);
			var dict = new Dictionary<string, object>();
			// The empty dictionary created above is replaced by the out argument, so the values
			// come from whatever Get returns for _key.
			GDEDataManager.Get(_key, out dict);
			// Only this field is re-read. Other fields keep their in-memory values, even if those
			// differ from the manager.
			dict.TryGetInt(StoneRimitKey, out _StoneRimit);
		}
		public void Reset_GoldRimit()
		{
			GDEDataManager.ResetToDefault(_key, GoldRimitKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(GoldRimitKey, out _GoldRimit);
		}
		public void Reset_StorageNeedGold()
		{
			GDEDataManager.ResetToDefault(_key, StorageNeedGoldKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(StorageNeedGoldKey, out _StorageNeedGold);
		}
		public void Reset_StorageNeedRes()
		{
			GDEDataManager.ResetToDefault(_key, StorageNeedResKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(StorageNeedResKey, out _StorageNeedRes);
		}
		public void Reset_KeyBasicCnt()
		{
			GDEDataManager.ResetToDefault(_key, KeyBasicCntKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(KeyBasicCntKey, out _KeyBasicCnt);
		}
		public void Reset_KeyNeedStone()
		{
			GDEDataManager.ResetToDefault(_key, KeyNeedStoneKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(KeyNeedStoneKey, out _KeyNeedStone);
		}
		public void Reset_KeyUpMaxCnt()
		{
			GDEDataManager.ResetToDefault(_key, KeyUpMaxCntKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(KeyUpMaxCntKey, out _KeyUpMaxCnt);
		}
		public void Reset_KeyMaxCnt()
		{
			GDEDataManager.ResetToDefault(_key, KeyMaxCntKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(KeyMaxCntKey, out _KeyMaxCnt);
		}
		public void Reset_KeyCoolTime()
		{
			GDEDataManager.ResetToDefault(_key, KeyCoolTimeKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(KeyCoolTimeKey, out _KeyCoolTime);
		}
		public void Reset_KeyAdsMaxCnt()
		{
			GDEDataManager.ResetToDefault(_key, KeyAdsMaxCntKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(KeyAdsMaxCntKey, out _KeyAdsMaxCnt);
		}
		public void Reset_KeyAdsPlusCnt()
		{
			GDEDataManager.ResetToDefault(_key, KeyAdsPlusCntKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(KeyAdsPlusCntKey, out _KeyAdsPlusCnt);
		}
		public void Reset_BoxStorageCnt()
		{
			GDEDataManager.ResetToDefault(_key, BoxStorageCntKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(BoxStorageCntKey, out _BoxStorageCnt);
		}
		public void Reset_BoxUpCnt()
		{
			GDEDataManager.ResetToDefault(_key, BoxUpCntKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(BoxUpCntKey, out _BoxUpCnt);
		}
		public void Reset_StorageMaxCnt()
		{
			GDEDataManager.ResetToDefault(_key, StorageMaxCntKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(StorageMaxCntKey, out _StorageMaxCnt);
		}
		public void Reset_MonGemRate()
		{
			GDEDataManager.ResetToDefault(_key, MonGemRateKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(MonGemRateKey, out _MonGemRate);
		}
		public void Reset_UpgradeVal1()
		{
			GDEDataManager.ResetToDefault(_key, UpgradeVal1Key);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(UpgradeVal1Key, out _UpgradeVal1);
		}
		public void Reset_UpgradeVal2()
		{
			GDEDataManager.ResetToDefault(_key, UpgradeVal2Key);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(UpgradeVal2Key, out _UpgradeVal2);
		}
		public void Reset_DropValue()
		{
			GDEDataManager.ResetToDefault(_key, DropValueKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(DropValueKey, out _DropValue);
		}
		/// <summary>
		/// The list reset follows the same path and assigns RimitList from the dictionary. Any
		/// reference held elsewhere to the old list is no longer the object's list.
		/// </summary>
		public void Reset_RimitList()
		{
			GDEDataManager.ResetToDefault(_key, RimitListKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntList(RimitListKey, out RimitList);
		}
		public void Reset_IdentityPrice()
		{
			GDEDataManager.ResetToDefault(_key, IdentityPriceKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntList(IdentityPriceKey, out IdentityPrice);
		}
		public void Reset_EquipmentWave()
		{
			GDEDataManager.ResetToDefault(_key, EquipmentWaveKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntList(EquipmentWaveKey, out EquipmentWave);
		}
		public void Reset_GemWave()
		{
			GDEDataManager.ResetToDefault(_key, GemWaveKey);
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntList(GemWaveKey, out GemWave);
		}
		
		/// <summary>
		/// Calls ResetToDefault on all twenty-two field keys, then reloads every field in one pass
		/// instead of calling the single-field Reset methods.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, RimitListKey);
			GDEDataManager.ResetToDefault(_key, MonGemRateKey);
			GDEDataManager.ResetToDefault(_key, StoneRimitKey);
			GDEDataManager.ResetToDefault(_key, GoldRimitKey);
			GDEDataManager.ResetToDefault(_key, StorageNeedGoldKey);
			GDEDataManager.ResetToDefault(_key, StorageNeedResKey);
			GDEDataManager.ResetToDefault(_key, IdentityPriceKey);
			GDEDataManager.ResetToDefault(_key, KeyBasicCntKey);
			GDEDataManager.ResetToDefault(_key, KeyNeedStoneKey);
			GDEDataManager.ResetToDefault(_key, KeyUpMaxCntKey);
			GDEDataManager.ResetToDefault(_key, KeyMaxCntKey);
			GDEDataManager.ResetToDefault(_key, KeyCoolTimeKey);
			GDEDataManager.ResetToDefault(_key, KeyAdsMaxCntKey);
			GDEDataManager.ResetToDefault(_key, KeyAdsPlusCntKey);
			GDEDataManager.ResetToDefault(_key, UpgradeVal1Key);
			GDEDataManager.ResetToDefault(_key, UpgradeVal2Key);
			GDEDataManager.ResetToDefault(_key, DropValueKey);
			GDEDataManager.ResetToDefault(_key, BoxStorageCntKey);
			GDEDataManager.ResetToDefault(_key, BoxUpCntKey);
			GDEDataManager.ResetToDefault(_key, StorageMaxCntKey);
			GDEDataManager.ResetToDefault(_key, EquipmentWaveKey);
			GDEDataManager.ResetToDefault(_key, GemWaveKey);
			// After the resets, the item's dictionary from Get becomes the base layer for a full
			// reload.
			var dict = new Dictionary<string, object>();
			GDEDataManager.Get(_key, out dict);
			// LoadFromDict reads the dictionary and then applies LoadFromSavedData on top. Values
			// still held by the manager after the resets therefore take precedence over the
			// dictionary.
			LoadFromDict(_key, dict);
		}
		/// <summary>
		/// These strings serve both as dictionary keys in SaveToDict and LoadFromDict and as field
		/// keys for every GDEDataManager call. Changing one makes data already stored under the old
		/// name unreachable through this class.
		/// </summary>
		static string StoneRimitKey = "StoneRimit";
		static string GoldRimitKey = "GoldRimit";
		static string StorageNeedGoldKey = "StorageNeedGold";
		static string StorageNeedResKey = "StorageNeedRes";
		static string KeyBasicCntKey = "KeyBasicCnt";
		static string KeyNeedStoneKey = "KeyNeedStone";
		static string KeyUpMaxCntKey = "KeyUpMaxCnt";
		static string KeyMaxCntKey = "KeyMaxCnt";
		static string KeyCoolTimeKey = "KeyCoolTime";
		static string KeyAdsMaxCntKey = "KeyAdsMaxCnt";
		static string KeyAdsPlusCntKey = "KeyAdsPlusCnt";
		static string BoxStorageCntKey = "BoxStorageCnt";
		static string BoxUpCntKey = "BoxUpCnt";
		static string StorageMaxCntKey = "StorageMaxCnt";
		static string MonGemRateKey = "MonGemRate";
		static string UpgradeVal1Key = "UpgradeVal1";
		static string UpgradeVal2Key = "UpgradeVal2";
		static string DropValueKey = "DropValue";
		static string RimitListKey = "RimitList";
		static string IdentityPriceKey = "IdentityPrice";
		static string EquipmentWaveKey = "EquipmentWave";
		static string GemWaveKey = "GemWave";
	}
}
