/*
 * Keeps one keyed record of the "Reward" schema in memory: 12 int and 5 float scalars plus 7 int
 * lists and 2 float lists, each mirrored into GDEDataManager under the record's key and a fixed
 * field-name string. Scalars sit in private fields behind properties whose setters write through
 * to the manager, while the public lists are written only when their Set_ method is called.
 * Loading goes through LoadFromDict, which takes dictionary values as a baseline and then calls
 * LoadFromSavedData so the manager's per-key values are applied last. SaveToDict flattens the
 * in-memory state into a dictionary tagged with the schema name. The Reset_ methods and ResetAll
 * restore manager defaults and then re-read fields from the manager.
 */
using UnityEngine;
using GameDataEditor;
using System;
using System.Collections.Generic;
using JsonFx.Json;

namespace GameDataEditor
{
	/// <summary>
	/// All persisted reads and writes use _key. LoadFromDict and LoadFromSavedData both reassign
	/// it, so loading with another key re-points this instance at a different record in the
	/// manager.
	/// </summary>
	public class GDERewardData : IGDEData
	{
		/// <summary>
		/// Field-name strings shared by the setters, the Set_ methods, SaveToDict, both load
		/// methods and every reset. Changing one string moves the field to a new storage name on
		/// all of these paths, so data already stored under the old string is no longer matched.
		/// </summary>
		static string GoldFirstKey = "GoldFirst";
		static string GoldIncreaseKey = "GoldIncrease";
		static string ReturnGoldKey = "ReturnGold";
		static string JewelKey = "Jewel";
		static string WinGoldKey = "WinGold";
		static string DefeatGoldKey = "DefeatGold";
		static string AdsValKey = "AdsVal";
		static string ReturnBasicKey = "ReturnBasic";
		static string ReturnDivideKey = "ReturnDivide";
		static string ReturnAdsCntKey = "ReturnAdsCnt";
		static string StorageAdsCntKey = "StorageAdsCnt";
		static string ChampOpenValKey = "ChampOpenVal";
		static string ReturnIncreseKey = "ReturnIncrese";
		static string TowerEhncIncreseKey = "TowerEhncIncrese";
		static string HeroEhncIncreseKey = "HeroEhncIncrese";
		static string GateEhncIncreseKey = "GateEhncIncrese";
		static string MinionEhncIncreseKey = "MinionEhncIncrese";
		static string WoodOreKey = "WoodOre";
		static string EhnValAKey = "EhnValA";
		static string EhnValBKey = "EhnValB";
		static string ExpValKey = "ExpVal";
		static string HerosValKey = "HerosVal";
		static string FirstRewardsKey = "FirstRewards";
		static string GetBossStoneKey = "GetBossStone";
		static string BattleValueKey = "BattleValue";
		static string UpgradeValKey = "UpgradeVal";

		/// <summary>
		/// Backing fields for the scalar properties. The load and reset paths assign them directly,
		/// without the setters, so reading data in never triggers a write back to the manager.
		/// </summary>
		private int _GoldFirst;
		private int _GoldIncrease;
		private int _ReturnGold;
		private int _Jewel;
		private int _WinGold;
		private int _DefeatGold;
		private int _AdsVal;
		private int _ReturnBasic;
		private int _ReturnDivide;
		private int _ReturnAdsCnt;
		private int _StorageAdsCnt;
		private int _ChampOpenVal;
		private float _ReturnIncrese;
		private float _TowerEhncIncrese;
		private float _HeroEhncIncrese;
		private float _GateEhncIncrese;
		private float _MinionEhncIncrese;


		/// <summary>
		/// Registers the schema name and key with the manager before any values are loaded. Until a
		/// Load method runs, the scalars hold the C# defaults of 0 and the lists hold null.
		/// </summary>
		public GDERewardData(string key) : base(key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}
		
		/// <summary>
		/// Write-through pattern used by every scalar property. The field changes and the manager
		/// is told only when the new value differs. Example: with GoldFirst at 5, assigning 5 makes
		/// no call, and assigning 7 stores 7 and then calls SetInt(_key, "GoldFirst", 7).
		/// </summary>
		public int GoldFirst
		{
			get { return _GoldFirst; }
			set
			{
				if (_GoldFirst != value)
				{
					_GoldFirst = value;
					GDEDataManager.SetInt(_key, GoldFirstKey, _GoldFirst);
				}
			}
		}

		public int GoldIncrease
		{
			get { return _GoldIncrease; }
			set
			{
				if (_GoldIncrease != value)
				{
					_GoldIncrease = value;
					GDEDataManager.SetInt(_key, GoldIncreaseKey, _GoldIncrease);
				}
			}
		}

		public int ReturnGold
		{
			get { return _ReturnGold; }
			set
			{
				if (_ReturnGold != value)
				{
					_ReturnGold = value;
					GDEDataManager.SetInt(_key, ReturnGoldKey, _ReturnGold);
				}
			}
		}

		public int Jewel
		{
			get { return _Jewel; }
			set
			{
				if (_Jewel != value)
				{
					_Jewel = value;
					GDEDataManager.SetInt(_key, JewelKey, _Jewel);
				}
			}
		}

		public int WinGold
		{
			get { return _WinGold; }
			set
			{
				if (_WinGold != value)
				{
					_WinGold = value;
					GDEDataManager.SetInt(_key, WinGoldKey, _WinGold);
				}
			}
		}

		public int DefeatGold
		{
			get { return _DefeatGold; }
			set
			{
				if (_DefeatGold != value)
				{
					_DefeatGold = value;
					GDEDataManager.SetInt(_key, DefeatGoldKey, _DefeatGold);
				}
			}
		}

		public int AdsVal
		{
			get { return _AdsVal; }
			set
			{
				if (_AdsVal != value)
				{
					_AdsVal = value;
					GDEDataManager.SetInt(_key, AdsValKey, _AdsVal);
				}
			}
		}

		public int ReturnBasic
		{
			get { return _ReturnBasic; }
			set
			{
				if (_ReturnBasic != value)
				{
					_ReturnBasic = value;
					GDEDataManager.SetInt(_key, ReturnBasicKey, _ReturnBasic);
				}
			}
		}

		public int ReturnDivide
		{
			get { return _ReturnDivide; }
			set
			{
				if (_ReturnDivide != value)
				{
					_ReturnDivide = value;
					GDEDataManager.SetInt(_key, ReturnDivideKey, _ReturnDivide);
				}
			}
		}

		public int ReturnAdsCnt
		{
			get { return _ReturnAdsCnt; }
			set
			{
				if (_ReturnAdsCnt != value)
				{
					_ReturnAdsCnt = value;
					GDEDataManager.SetInt(_key, ReturnAdsCntKey, _ReturnAdsCnt);
				}
			}
		}

		public int StorageAdsCnt
		{
			get { return _StorageAdsCnt; }
			set
			{
				if (_StorageAdsCnt != value)
				{
					_StorageAdsCnt = value;
					GDEDataManager.SetInt(_key, StorageAdsCntKey, _StorageAdsCnt);
				}
			}
		}

		public int ChampOpenVal
		{
			get { return _ChampOpenVal; }
			set
			{
				if (_ChampOpenVal != value)
				{
					_ChampOpenVal = value;
					GDEDataManager.SetInt(_key, ChampOpenValKey, _ChampOpenVal);
				}
			}
		}

		/// <summary>
		/// Float properties use the same pattern but persist through SetFloat. Change detection is
		/// an exact != comparison, so any difference at all causes a write. Because NaN != NaN is
		/// true, assigning NaN always writes.
		/// </summary>
		public float ReturnIncrese
		{
			get { return _ReturnIncrese; }
			set
			{
				if (_ReturnIncrese != value)
				{
					_ReturnIncrese = value;
					GDEDataManager.SetFloat(_key, ReturnIncreseKey, _ReturnIncrese);
				}
			}
		}

		public float TowerEhncIncrese
		{
			get { return _TowerEhncIncrese; }
			set
			{
				if (_TowerEhncIncrese != value)
				{
					_TowerEhncIncrese = value;
					GDEDataManager.SetFloat(_key, TowerEhncIncreseKey, _TowerEhncIncrese);
				}
			}
		}

		public float HeroEhncIncrese
		{
			get { return _HeroEhncIncrese; }
			set
			{
				if (_HeroEhncIncrese != value)
				{
					_HeroEhncIncrese = value;
					GDEDataManager.SetFloat(_key, HeroEhncIncreseKey, _HeroEhncIncrese);
				}
			}
		}

		public float GateEhncIncrese
		{
			get { return _GateEhncIncrese; }
			set
			{
				if (_GateEhncIncrese != value)
				{
					_GateEhncIncrese = value;
					GDEDataManager.SetFloat(_key, GateEhncIncreseKey, _GateEhncIncrese);
				}
			}
		}

		public float MinionEhncIncrese
		{
			get { return _MinionEhncIncrese; }
			set
			{
				if (_MinionEhncIncrese != value)
				{
					_MinionEhncIncrese = value;
					GDEDataManager.SetFloat(_key, MinionEhncIncreseKey, _MinionEhncIncrese);
				}
			}
		}

		/// <summary>
		/// These lists have no setter logic. Adding, removing or replacing elements changes only
		/// memory until the matching Set_ method pushes the list to the manager.
		/// </summary>
		public List<int> WoodOre;
		public List<int> EhnValA;
		public List<int> EhnValB;
		public List<int> ExpVal;
		public List<int> HerosVal;
		public List<int> FirstRewards;
		public List<int> GetBossStone;
		public List<float> BattleValue;
		public List<float> UpgradeVal;


		/// <summary>
		/// Sends the whole current WoodOre list to the manager under its key. Call it after editing
		/// the list, or the manager keeps the older contents.
		/// </summary>
		public void Set_WoodOre()
		{
			GDEDataManager.SetIntList(_key, WoodOreKey, WoodOre);
		}

		public void Set_EhnValA()
		{
			GDEDataManager.SetIntList(_key, EhnValAKey, EhnValA);
		}

		public void Set_EhnValB()
		{
			GDEDataManager.SetIntList(_key, EhnValBKey, EhnValB);
		}

		public void Set_ExpVal()
		{
			GDEDataManager.SetIntList(_key, ExpValKey, ExpVal);
		}

		public void Set_HerosVal()
		{
			GDEDataManager.SetIntList(_key, HerosValKey, HerosVal);
		}

		public void Set_FirstRewards()
		{
			GDEDataManager.SetIntList(_key, FirstRewardsKey, FirstRewards);
		}

		public void Set_GetBossStone()
		{
			GDEDataManager.SetIntList(_key, GetBossStoneKey, GetBossStone);
		}

		/// <summary>
		/// Float-list counterpart of the Set_ methods above, using SetFloatList instead of
		/// SetIntList.
		/// </summary>
		public void Set_BattleValue()
		{
			GDEDataManager.SetFloatList(_key, BattleValueKey, BattleValue);
		}

		public void Set_UpgradeVal()
		{
			GDEDataManager.SetFloatList(_key, UpgradeValKey, UpgradeVal);
		}


		/// <summary>
		/// Builds a new dictionary from the in-memory values, read through the getters and public
		/// list fields rather than fetched from the manager, so unsaved list edits are included.
		/// The "_gdeSchema" entry marks the dictionary as a Reward record. Each field then
		/// contributes a fragment built by ToGDEDict under its own key string, merged in turn.
		/// </summary>
		public override Dictionary<string, object> SaveToDict()
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict.Add("_gdeSchema", "Reward");
			dict.Merge(true, GoldFirst.ToGDEDict(GoldFirstKey));
			dict.Merge(true, GoldIncrease.ToGDEDict(GoldIncreaseKey));
			dict.Merge(true, ReturnGold.ToGDEDict(ReturnGoldKey));
			dict.Merge(true, Jewel.ToGDEDict(JewelKey));
			dict.Merge(true, WinGold.ToGDEDict(WinGoldKey));
			dict.Merge(true, DefeatGold.ToGDEDict(DefeatGoldKey));
			dict.Merge(true, AdsVal.ToGDEDict(AdsValKey));
			dict.Merge(true, ReturnBasic.ToGDEDict(ReturnBasicKey));
			dict.Merge(true, ReturnDivide.ToGDEDict(ReturnDivideKey));
			dict.Merge(true, ReturnAdsCnt.ToGDEDict(ReturnAdsCntKey));
			dict.Merge(true, StorageAdsCnt.ToGDEDict(StorageAdsCntKey));
			dict.Merge(true, ChampOpenVal.ToGDEDict(ChampOpenValKey));
			dict.Merge(true, ReturnIncrese.ToGDEDict(ReturnIncreseKey));
			dict.Merge(true, TowerEhncIncrese.ToGDEDict(TowerEhncIncreseKey));
			dict.Merge(true, HeroEhncIncrese.ToGDEDict(HeroEhncIncreseKey));
			dict.Merge(true, GateEhncIncrese.ToGDEDict(GateEhncIncreseKey));
			dict.Merge(true, MinionEhncIncrese.ToGDEDict(MinionEhncIncreseKey));
			// The list fields are handed to ToGDEDict as they stand, so the dictionary reflects
			// the current list objects even when their Set_ method has not been called.
			dict.Merge(true, WoodOre.ToGDEDict(WoodOreKey));
			dict.Merge(true, EhnValA.ToGDEDict(EhnValAKey));
			dict.Merge(true, EhnValB.ToGDEDict(EhnValBKey));
			dict.Merge(true, ExpVal.ToGDEDict(ExpValKey));
			dict.Merge(true, HerosVal.ToGDEDict(HerosValKey));
			dict.Merge(true, FirstRewards.ToGDEDict(FirstRewardsKey));
			dict.Merge(true, GetBossStone.ToGDEDict(GetBossStoneKey));
			dict.Merge(true, BattleValue.ToGDEDict(BattleValueKey));
			dict.Merge(true, UpgradeVal.ToGDEDict(UpgradeValKey));

			return dict;
		}

		/// <summary>
		/// Does nothing for this type, and the rebuildKeyList argument is ignored.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}

		/// <summary>
		/// Two-stage load. When dict is null, only the manager is consulted, with the current field
		/// values passed as fallbacks. Otherwise the dictionary fills the fields first and
		/// LoadFromSavedData then applies the manager's values. Example: dict holds GoldFirst 10
		/// and the manager holds 25 for this key, so the result is 25. If the manager holds
		/// nothing, the 10 from the dictionary is what gets passed on as the fallback.
		/// </summary>
		public override void LoadFromDict (string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;

			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			// Each field is an out argument, so C# requires TryGetInt to assign it even when the
			// key is missing. Whatever was in the field before this call is therefore replaced by
			// what TryGetInt writes.
			dict.TryGetInt(GoldFirstKey, out _GoldFirst);
			dict.TryGetInt(GoldIncreaseKey, out _GoldIncrease);
			dict.TryGetInt(ReturnGoldKey, out _ReturnGold);
			dict.TryGetInt(JewelKey, out _Jewel);
			dict.TryGetInt(WinGoldKey, out _WinGold);
			dict.TryGetInt(DefeatGoldKey, out _DefeatGold);
			dict.TryGetInt(AdsValKey, out _AdsVal);
			dict.TryGetInt(ReturnBasicKey, out _ReturnBasic);
			dict.TryGetInt(ReturnDivideKey, out _ReturnDivide);
			dict.TryGetInt(ReturnAdsCntKey, out _ReturnAdsCnt);
			dict.TryGetInt(StorageAdsCntKey, out _StorageAdsCnt);
			dict.TryGetInt(ChampOpenValKey, out _ChampOpenVal);
			dict.TryGetFloat(ReturnIncreseKey, out _ReturnIncrese);
			dict.TryGetFloat(TowerEhncIncreseKey, out _TowerEhncIncrese);
			dict.TryGetFloat(HeroEhncIncreseKey, out _HeroEhncIncrese);
			dict.TryGetFloat(GateEhncIncreseKey, out _GateEhncIncrese);
			dict.TryGetFloat(MinionEhncIncreseKey, out _MinionEhncIncrese);
			dict.TryGetIntList(WoodOreKey, out WoodOre);
			dict.TryGetIntList(EhnValAKey, out EhnValA);
			dict.TryGetIntList(EhnValBKey, out EhnValB);
			dict.TryGetIntList(ExpValKey, out ExpVal);
			dict.TryGetIntList(HerosValKey, out HerosVal);
			dict.TryGetIntList(FirstRewardsKey, out FirstRewards);
			dict.TryGetIntList(GetBossStoneKey, out GetBossStone);
			dict.TryGetFloatList(BattleValueKey, out BattleValue);
			dict.TryGetFloatList(UpgradeValKey, out UpgradeVal);

			// Runs after the dictionary pass so values saved in the manager for this key take
			// precedence over the dictionary's values.
			LoadFromSavedData(dataKey);
		}

		/// <summary>
		/// Pulls every field from the manager by _key, passing the field's current value as the
		/// third argument of each Get call. Fields are assigned directly, so no Set call goes back
		/// to the manager during the load.
		/// </summary>
		public override void LoadFromSavedData (string dataKey)
		{
			_key = dataKey;

			_GoldFirst = GDEDataManager.GetInt(_key, GoldFirstKey, _GoldFirst);
			_GoldIncrease = GDEDataManager.GetInt(_key, GoldIncreaseKey, _GoldIncrease);
			_ReturnGold = GDEDataManager.GetInt(_key, ReturnGoldKey, _ReturnGold);
			_Jewel = GDEDataManager.GetInt(_key, JewelKey, _Jewel);
			_WinGold = GDEDataManager.GetInt(_key, WinGoldKey, _WinGold);
			_DefeatGold = GDEDataManager.GetInt(_key, DefeatGoldKey, _DefeatGold);
			_AdsVal = GDEDataManager.GetInt(_key, AdsValKey, _AdsVal);
			_ReturnBasic = GDEDataManager.GetInt(_key, ReturnBasicKey, _ReturnBasic);
			_ReturnDivide = GDEDataManager.GetInt(_key, ReturnDivideKey, _ReturnDivide);
			_ReturnAdsCnt = GDEDataManager.GetInt(_key, ReturnAdsCntKey, _ReturnAdsCnt);
			_StorageAdsCnt = GDEDataManager.GetInt(_key, StorageAdsCntKey, _StorageAdsCnt);
			_ChampOpenVal = GDEDataManager.GetInt(_key, ChampOpenValKey, _ChampOpenVal);
			_ReturnIncrese = GDEDataManager.GetFloat(_key, ReturnIncreseKey, _ReturnIncrese);
			_TowerEhncIncrese = GDEDataManager.GetFloat(_key, TowerEhncIncreseKey, _TowerEhncIncrese);
			_HeroEhncIncrese = GDEDataManager.GetFloat(_key, HeroEhncIncreseKey, _HeroEhncIncrese);
			_GateEhncIncrese = GDEDataManager.GetFloat(_key, GateEhncIncreseKey, _GateEhncIncrese);
			_MinionEhncIncrese = GDEDataManager.GetFloat(_key, MinionEhncIncreseKey, _MinionEhncIncrese);
			// The list fields are replaced by the references the manager returns. Code still
			// holding an earlier list object no longer sees this instance's data through it.
			WoodOre = GDEDataManager.GetIntList(_key, WoodOreKey, WoodOre);
			EhnValA = GDEDataManager.GetIntList(_key, EhnValAKey, EhnValA);
			EhnValB = GDEDataManager.GetIntList(_key, EhnValBKey, EhnValB);
			ExpVal = GDEDataManager.GetIntList(_key, ExpValKey, ExpVal);
			HerosVal = GDEDataManager.GetIntList(_key, HerosValKey, HerosVal);
			FirstRewards = GDEDataManager.GetIntList(_key, FirstRewardsKey, FirstRewards);
			GetBossStone = GDEDataManager.GetIntList(_key, GetBossStoneKey, GetBossStone);
			BattleValue = GDEDataManager.GetFloatList(_key, BattleValueKey, BattleValue);
			UpgradeVal = GDEDataManager.GetFloatList(_key, UpgradeValKey, UpgradeVal);
		}

		/// <summary>
		/// Creates a copy under a fresh GUID key, which the constructor registers. Scalars are
		/// copied through the setters, and because the clone starts at 0, a source value of 0 makes
		/// no SetInt or SetFloat call. Example: source GoldFirst 0 means no write, while source
		/// Jewel 3 gives SetInt(newKey, "Jewel", 3). Each list is copied into a new List and pushed
		/// with its Set_ method. A null list on the source makes the List constructor throw
		/// ArgumentNullException.
		/// </summary>
		public GDERewardData ShallowClone()
		{
			GDERewardData clone = new GDERewardData(Guid.NewGuid().ToString());
			clone.GoldFirst = this.GoldFirst;
			clone.GoldIncrease = this.GoldIncrease;
			clone.ReturnGold = this.ReturnGold;
			clone.Jewel = this.Jewel;
			clone.WinGold = this.WinGold;
			clone.DefeatGold = this.DefeatGold;
			clone.AdsVal = this.AdsVal;
			clone.ReturnBasic = this.ReturnBasic;
			clone.ReturnDivide = this.ReturnDivide;
			clone.ReturnAdsCnt = this.ReturnAdsCnt;
			clone.StorageAdsCnt = this.StorageAdsCnt;
			clone.ChampOpenVal = this.ChampOpenVal;
			clone.ReturnIncrese = this.ReturnIncrese;
			clone.TowerEhncIncrese = this.TowerEhncIncrese;
			clone.HeroEhncIncrese = this.HeroEhncIncrese;
			clone.GateEhncIncrese = this.GateEhncIncrese;
			clone.MinionEhncIncrese = this.MinionEhncIncrese;
			// Copying element by element means the clone and the source never share a list
			// instance, so later edits to one do not show up in the other.
			clone.WoodOre = new List<int>(this.WoodOre);
			clone.Set_WoodOre();
			clone.EhnValA = new List<int>(this.EhnValA);
			clone.Set_EhnValA();
			clone.EhnValB = new List<int>(this.EhnValB);
			clone.Set_EhnValB();
			clone.ExpVal = new List<int>(this.ExpVal);
			clone.Set_ExpVal();
			clone.HerosVal = new List<int>(this.HerosVal);
			clone.Set_HerosVal();
			clone.FirstRewards = new List<int>(this.FirstRewards);
			clone.Set_FirstRewards();
			clone.GetBossStone = new List<int>(this.GetBossStone);
			clone.Set_GetBossStone();
			clone.BattleValue = new List<float>(this.BattleValue);
			clone.Set_BattleValue();
			clone.UpgradeVal = new List<float>(this.UpgradeVal);
			clone.Set_UpgradeVal();

			return clone;
		}

		/// <summary>
		/// Returns exactly what ShallowClone produces, with no extra work. Every field is a value
		/// or a list of values, and ShallowClone already copies each list into a new List.
		/// </summary>
		public GDERewardData DeepClone()
		{
			GDERewardData clone = this.ShallowClone();
			return clone;
		}

		/// <summary>
		/// Asks the manager to restore this field's default for _key, fetches the manager's
		/// dictionary for the key, and reads the one field back from it. The field is assigned
		/// directly, so the setter's write-through does not run again.
		/// </summary>
		public void Reset_GoldFirst()
		{
			GDEDataManager.ResetToDefault(_key, GoldFirstKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(GoldFirstKey, out _GoldFirst);
		}

		public void Reset_GoldIncrease()
		{
			GDEDataManager.ResetToDefault(_key, GoldIncreaseKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(GoldIncreaseKey, out _GoldIncrease);
		}

		public void Reset_ReturnGold()
		{
			GDEDataManager.ResetToDefault(_key, ReturnGoldKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(ReturnGoldKey, out _ReturnGold);
		}

		public void Reset_Jewel()
		{
			GDEDataManager.ResetToDefault(_key, JewelKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(JewelKey, out _Jewel);
		}

		public void Reset_WinGold()
		{
			GDEDataManager.ResetToDefault(_key, WinGoldKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(WinGoldKey, out _WinGold);
		}

		public void Reset_DefeatGold()
		{
			GDEDataManager.ResetToDefault(_key, DefeatGoldKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(DefeatGoldKey, out _DefeatGold);
		}

		public void Reset_AdsVal()
		{
			GDEDataManager.ResetToDefault(_key, AdsValKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(AdsValKey, out _AdsVal);
		}

		public void Reset_ReturnBasic()
		{
			GDEDataManager.ResetToDefault(_key, ReturnBasicKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(ReturnBasicKey, out _ReturnBasic);
		}

		public void Reset_ReturnDivide()
		{
			GDEDataManager.ResetToDefault(_key, ReturnDivideKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(ReturnDivideKey, out _ReturnDivide);
		}

		public void Reset_ReturnAdsCnt()
		{
			GDEDataManager.ResetToDefault(_key, ReturnAdsCntKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(ReturnAdsCntKey, out _ReturnAdsCnt);
		}

		public void Reset_StorageAdsCnt()
		{
			GDEDataManager.ResetToDefault(_key, StorageAdsCntKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(StorageAdsCntKey, out _StorageAdsCnt);
		}

		public void Reset_ChampOpenVal()
		{
			GDEDataManager.ResetToDefault(_key, ChampOpenValKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(ChampOpenValKey, out _ChampOpenVal);
		}

		/// <summary>
		/// Float variant of the reset pattern. It reads the restored value back with TryGetFloat.
		/// </summary>
		public void Reset_ReturnIncrese()
		{
			GDEDataManager.ResetToDefault(_key, ReturnIncreseKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(ReturnIncreseKey, out _ReturnIncrese);
		}

		public void Reset_TowerEhncIncrese()
		{
			GDEDataManager.ResetToDefault(_key, TowerEhncIncreseKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(TowerEhncIncreseKey, out _TowerEhncIncrese);
		}

		public void Reset_HeroEhncIncrese()
		{
			GDEDataManager.ResetToDefault(_key, HeroEhncIncreseKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(HeroEhncIncreseKey, out _HeroEhncIncrese);
		}

		public void Reset_GateEhncIncrese()
		{
			GDEDataManager.ResetToDefault(_key, GateEhncIncreseKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(GateEhncIncreseKey, out _GateEhncIncrese);
		}

		public void Reset_MinionEhncIncrese()
		{
			GDEDataManager.ResetToDefault(_key, MinionEhncIncreseKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(MinionEhncIncreseKey, out _MinionEhncIncrese);
		}

		/// <summary>
		/// List resets replace the list reference with the one read from the manager's dictionary,
		/// so earlier references to the list are detached from this instance.
		/// </summary>
		public void Reset_WoodOre()
		{
			GDEDataManager.ResetToDefault(_key, WoodOreKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntList(WoodOreKey, out WoodOre);
		}

		public void Reset_EhnValA()
		{
			GDEDataManager.ResetToDefault(_key, EhnValAKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntList(EhnValAKey, out EhnValA);
		}

		public void Reset_EhnValB()
		{
			GDEDataManager.ResetToDefault(_key, EhnValBKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntList(EhnValBKey, out EhnValB);
		}

		public void Reset_ExpVal()
		{
			GDEDataManager.ResetToDefault(_key, ExpValKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntList(ExpValKey, out ExpVal);
		}

		public void Reset_HerosVal()
		{
			GDEDataManager.ResetToDefault(_key, HerosValKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntList(HerosValKey, out HerosVal);
		}

		public void Reset_FirstRewards()
		{
			GDEDataManager.ResetToDefault(_key, FirstRewardsKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntList(FirstRewardsKey, out FirstRewards);
		}

		public void Reset_GetBossStone()
		{
			GDEDataManager.ResetToDefault(_key, GetBossStoneKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntList(GetBossStoneKey, out GetBossStone);
		}

		public void Reset_BattleValue()
		{
			GDEDataManager.ResetToDefault(_key, BattleValueKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatList(BattleValueKey, out BattleValue);
		}

		public void Reset_UpgradeVal()
		{
			GDEDataManager.ResetToDefault(_key, UpgradeValKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloatList(UpgradeValKey, out UpgradeVal);
		}

		/// <summary>
		/// Restores defaults for all 26 field keys. Each call is independent, so the order, which
		/// differs from the declaration order, does not matter. Afterwards it reloads every field
		/// at once through LoadFromDict instead of calling the individual Reset_ methods.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, GoldFirstKey);
			GDEDataManager.ResetToDefault(_key, GoldIncreaseKey);
			GDEDataManager.ResetToDefault(_key, ReturnGoldKey);
			GDEDataManager.ResetToDefault(_key, JewelKey);
			GDEDataManager.ResetToDefault(_key, WinGoldKey);
			GDEDataManager.ResetToDefault(_key, DefeatGoldKey);
			GDEDataManager.ResetToDefault(_key, BattleValueKey);
			GDEDataManager.ResetToDefault(_key, WoodOreKey);
			GDEDataManager.ResetToDefault(_key, UpgradeValKey);
			GDEDataManager.ResetToDefault(_key, EhnValAKey);
			GDEDataManager.ResetToDefault(_key, EhnValBKey);
			GDEDataManager.ResetToDefault(_key, ExpValKey);
			GDEDataManager.ResetToDefault(_key, AdsValKey);
			GDEDataManager.ResetToDefault(_key, HerosValKey);
			GDEDataManager.ResetToDefault(_key, ReturnBasicKey);
			GDEDataManager.ResetToDefault(_key, ReturnDivideKey);
			GDEDataManager.ResetToDefault(_key, ReturnAdsCntKey);
			GDEDataManager.ResetToDefault(_key, StorageAdsCntKey);
			GDEDataManager.ResetToDefault(_key, ChampOpenValKey);
			GDEDataManager.ResetToDefault(_key, ReturnIncreseKey);
			GDEDataManager.ResetToDefault(_key, TowerEhncIncreseKey);
			GDEDataManager.ResetToDefault(_key, HeroEhncIncreseKey);
			GDEDataManager.ResetToDefault(_key, GateEhncIncreseKey);
			GDEDataManager.ResetToDefault(_key, MinionEhncIncreseKey);
			GDEDataManager.ResetToDefault(_key, FirstRewardsKey);
			GDEDataManager.ResetToDefault(_key, GetBossStoneKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// LoadFromDict takes the dictionary values and then applies the manager's per-key
			// values via LoadFromSavedData. If Get leaves dict null, only the LoadFromSavedData
			// path runs.
			this.LoadFromDict(_key, dict);
		}
	}
}
