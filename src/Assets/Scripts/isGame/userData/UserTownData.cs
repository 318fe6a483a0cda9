/*
 * Stores town building upgrade levels in one string-keyed dictionary, which is written to
 * PlayerPrefEx in full on every change. Hero and minion kinds map to forge and barrack keys for
 * reading and writing their attack upgrades. SetUpgradeCnt notifies the worker UI, mana maximum,
 * lobby or stage manager, depending on which key changed. Init must run first: it loads the
 * dictionary, caps the lab_01 level at 10 and builds the worker positions for the three huts.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class UserTownData
{
	/// <summary>
	/// Five fixed positions per worker hut, built in Init and null before it; GetWorkerPos indexes
	/// them by hut name.
	/// </summary>
	public static Vector3[] _workerList1;
	public static Vector3[] _workerList2;
	public static Vector3[] _workerList3;
	public static int _outUnixTime;
    public static int _uiActive;

    /// <summary>
    /// Persists the time immediately instead of waiting for a separate save call.
    /// </summary>
    public static void SetOutTime(int outTime)
    {
        _outUnixTime = outTime;
        PlayerPrefEx.setInt("_outUnixTime", outTime);
    }

    static public void Init()
    {
        _uiActive = PlayerPrefEx.getInt("_uiActive");
        // Loaded before the lab check below, which reads it through GetUpgradeCnt.
        _upgradeData = PlayerPrefEx.getDic<string, int>("_upgradeData");

        // A saved lab_01 level above 10 is cut back to 10 and saved; a missing key is added at 0
        // by GetUpgradeCnt.
        if (GetUpgradeCnt("bldg_lab_01") > 10)
        {
            SetUpgradeCnt("bldg_lab_01", 10);
        }
        
        // The arrays are built in the order 2, 3, 1; the order does not matter, since each array
        // is read by hut name.
        _workerList2 = new Vector3[]{
            new Vector3(-40.94f	,	 4.43f	,	-2.5f	),
            new Vector3(-41.87f	,	 3.80f	,	 2.5f	),
            new Vector3(-39.94f	,	 3.62f	,	-2.5f	),
            new Vector3(-40.25f	,	 2.37f	,	 2.5f	),
            new Vector3(-38.88f	,	 2.99f	,	-2.5f	),
        };

        _workerList3 = new Vector3[]{
            new Vector3(-38.83f	,	 0.92f	,	 2.5f	),
            new Vector3(-40.80f	,	 0.49f	,	-2.5f	),
            new Vector3(-38.33f	,	-1.27f	,	-2.5f	),
            new Vector3(-37.41f	,	-0.55f	,	 2.5f	),
            new Vector3(-40.28f	,	-1.66f	,	-2.5f	),
        };

        _workerList1 = new Vector3[]{
            new Vector3(-36.95f	,	 7.26f	,	-2.5f	),
            new Vector3(-41.70f	,	 5.83f	,	 2.5f	),
            new Vector3(-39.65f	,	 6.13f	,	-2.5f	),
            new Vector3(-39.84f	,	 5.29f	,	 2.5f	),
            new Vector3(-38.17f	,	 5.68f	,	-2.5f	),
        };

        _outUnixTime = PlayerPrefEx.getInt("_outUnixTime");

        // Runs after _upgradeData is loaded; SetUpgradeCnt calls it again whenever
        // bldg_manatree_03 changes.
        Environments.UpdateMaxWp();
    }

    /// <summary>
    /// Saves the forge level, then refreshes the lobby hero button text, so the lobby UI root must
    /// exist when this is called.
    /// </summary>
    public static void SetHeroAttackMaxCnt(string name, int upgradeCnt)
    {
        SetUpgradeCnt(name, upgradeCnt);

        ePrefabs hero = ePrefabs.None;
        switch (name)
        {
            case "bldg_forge_01":
                hero = ePrefabs.Paladin;
                break;
            case "bldg_forge_02":
                hero = ePrefabs.Warrior;
                break;
            case "bldg_forge_03":
                hero = ePrefabs.Hunter;
                break;
            case "bldg_forge_04":
                hero = ePrefabs.Archer;
                break;
            case "bldg_forge_05":
                hero = ePrefabs.Monk;
                break;
            case "bldg_forge_06":
                hero = ePrefabs.FrostMage;
                break;
        }

        GameSceneClass._gLobbyUiRoot.refreshHeroBtnText();
    }

    /// <summary>
    /// Heroes map to forge keys 01 to 06 and minions to barrack keys 04 to 07. The second switch
    /// only matches minion kinds, so it never overwrites a hero result. Priest and any other kind
    /// return 0. Reading a key may add it at 0 or cap a forge level, as GetUpgradeCnt shows.
    /// </summary>
    public static int GetBaseAttackCnt(ePrefabs eKind)
    {
        int cnt = 0;

        switch (eKind)
        {
            case ePrefabs.Paladin:
                cnt = GetUpgradeCnt("bldg_forge_01");
                break;

            case ePrefabs.Warrior:
                cnt = GetUpgradeCnt("bldg_forge_02");
                break;

            case ePrefabs.Hunter:
                cnt = GetUpgradeCnt("bldg_forge_03");
                break;

            case ePrefabs.Archer:
                cnt = GetUpgradeCnt("bldg_forge_04");
                break;

            case ePrefabs.Monk:
                cnt = GetUpgradeCnt("bldg_forge_05");
                break;

            case ePrefabs.Priest:

                break;
            case ePrefabs.FrostMage:
                cnt = GetUpgradeCnt("bldg_forge_06");
                break;
        }

        switch (eKind)
        {
            case ePrefabs.MinionHumanBow:
                cnt = GetUpgradeCnt("bldg_barrack_04");
                break;
            case ePrefabs.MinionHumanSword:
                cnt = GetUpgradeCnt("bldg_barrack_05");
                break;
            case ePrefabs.MinionHumanBomb:
                cnt = GetUpgradeCnt("bldg_barrack_06");
                break;
            case ePrefabs.MinionCatapult:
                cnt = GetUpgradeCnt("bldg_barrack_07");
                break;
        }

        return cnt;
    }

    /// <summary>
    /// Uses the same kind-to-key mapping as GetBaseAttackCnt; Priest and unmapped kinds store
    /// nothing. Each write goes through SetUpgradeCnt, so barrack keys also trigger its minion
    /// refresh.
    /// </summary>
    public static void SetBaseAttackCnt(ePrefabs eKind, int upgrade)
    {
        switch (eKind)
        {
            case ePrefabs.Paladin:
                SetUpgradeCnt("bldg_forge_01", upgrade);
                break;

            case ePrefabs.Warrior:
                SetUpgradeCnt("bldg_forge_02", upgrade);
                break;

            case ePrefabs.Hunter:
                SetUpgradeCnt("bldg_forge_03", upgrade);
                break;

            case ePrefabs.Archer:
                SetUpgradeCnt("bldg_forge_04", upgrade);
                break;

            case ePrefabs.Monk:
                SetUpgradeCnt("bldg_forge_05", upgrade);
                break;

            case ePrefabs.Priest:

                break;

            case ePrefabs.FrostMage:
                SetUpgradeCnt("bldg_forge_06", upgrade);
                break;
        }

        switch (eKind)
        {
            case ePrefabs.MinionHumanBow:
                SetUpgradeCnt("bldg_barrack_04", upgrade);
                break;
            case ePrefabs.MinionHumanSword:
                SetUpgradeCnt("bldg_barrack_05", upgrade);
                break;
            case ePrefabs.MinionHumanBomb:
                SetUpgradeCnt("bldg_barrack_06", upgrade);
                break;
            case ePrefabs.MinionCatapult:
                SetUpgradeCnt("bldg_barrack_07", upgrade);
                break;
        }
    }

    /// <summary>
    /// Returns the mapped building's per-level UpgradeVal from the table; it is not multiplied by
    /// the current level here. Unmapped kinds give 0.
    /// </summary>
    public static float GetBaseAttackValue(ePrefabs eKind)
    {
        float value = 0f;

        switch (eKind)
        {
            case ePrefabs.Paladin:
                value = DBLoader.GetBldgData("bldg_forge_01").UpgradeVal;
                break;

            case ePrefabs.Warrior:
                value = DBLoader.GetBldgData("bldg_forge_02").UpgradeVal;
                break;

            case ePrefabs.Hunter:
                value = DBLoader.GetBldgData("bldg_forge_03").UpgradeVal;
                break;

            case ePrefabs.Archer:
                value = DBLoader.GetBldgData("bldg_forge_04").UpgradeVal;
                break;

            case ePrefabs.Monk:
                value = DBLoader.GetBldgData("bldg_forge_05").UpgradeVal;
                break;

            case ePrefabs.Priest:

                break;

            case ePrefabs.FrostMage:
                value = DBLoader.GetBldgData("bldg_forge_06").UpgradeVal;
                break;
        }


        switch (eKind)
        {
            case ePrefabs.MinionHumanBow:
                value = DBLoader.GetBldgData("bldg_barrack_04").UpgradeVal;
                break;
            case ePrefabs.MinionHumanSword:
                value = DBLoader.GetBldgData("bldg_barrack_05").UpgradeVal;
                break;
            case ePrefabs.MinionHumanBomb:
                value = DBLoader.GetBldgData("bldg_barrack_06").UpgradeVal;
                break;
            case ePrefabs.MinionCatapult:
                value = DBLoader.GetBldgData("bldg_barrack_07").UpgradeVal;
                break;
        }

        return value;
    }

	/// <summary>
	/// Picks the hut's array by name. An unknown name returns Vector3.zero, and for a known hut an
	/// idx outside 0 to 4 throws.
	/// </summary>
	static public Vector3 GetWorkerPos(string name, int idx)
	{
		Vector3 pos = Vector3.zero;
		switch(name)
		{
		case "bldg_workerhut_01":
			pos = _workerList1[idx];
			break;
		case "bldg_workerhut_02":
			pos = _workerList2[idx];
			break;
		case "bldg_workerhut_03":
			pos = _workerList3[idx];
			break;
		}

		return pos;
	}

    static public int GetManaSpeedUpgradeCnt()
    {
        return GetUpgradeCnt("bldg_manatree_01"); //국립공원
    }

    static public int GetManaHaveUpgradeCnt()
    {
        return GetUpgradeCnt("bldg_manatree_02"); //동물원
    }

    static public int GetManaMaxUpgradeCnt()
    {
        return GetUpgradeCnt("bldg_manatree_03");
    }

    static public int GetWorkerUpgradeCnt(eWorkerType type)
    {
        // The key string comes from GlobalEnum.ReplaceWorkerString.
        return GetUpgradeCnt(GlobalEnum.ReplaceWorkerString(type));
    }

    static public int GetRetunStonePlusUpgradeCnt()
    {
        return GetUpgradeCnt("bldg_lab_01");
    }

    /// <summary>
    /// The bow minion is always available; sword, bomb and catapult unlock once barrack 01, 02 or
    /// 03 has a level above 0. These unlock keys are separate from keys 04 to 07, which hold minion
    /// attack levels. Other kinds return false.
    /// </summary>
    static public bool GetBarrackUnitCheck(ePrefabs unitType)
    {
        bool retVal = false;

        switch (unitType)
        {
            case ePrefabs.MinionHumanBow:
                retVal = true;
                break;
            case ePrefabs.MinionHumanSword:
                retVal = GetUpgradeCnt("bldg_barrack_01") > 0;
                break;
            case ePrefabs.MinionHumanBomb:
                retVal = GetUpgradeCnt("bldg_barrack_02") > 0;
                break;
            case ePrefabs.MinionCatapult:
                retVal = GetUpgradeCnt("bldg_barrack_03") > 0;
                break;
        }


        return retVal;
    }

    /// <summary>
    /// Maps each building key to its upgrade level; Init replaces this instance with the saved
    /// dictionary.
    /// </summary>
    static public Dictionary<string, int> _upgradeData = new Dictionary<string, int>();

    static public void SetUpgradeCnt(string index = "null", int upgradeCnt = -2)
    {
        
        // Both branches store upgradeCnt under index, because the dictionary indexer adds a
        // missing key. The defaults "null" and -2 are stored like any other value.
        if (!_upgradeData.ContainsKey(index) && index != "null" && upgradeCnt != -2)
        {
            _upgradeData.Add(index, upgradeCnt);
        }
        else
        {
            _upgradeData[index] = upgradeCnt;
        }

        // The whole dictionary is written on every call, including the capping writes made from
        // GetUpgradeCnt.
        PlayerPrefEx.setDic<string, int>("_upgradeData", _upgradeData);

        // Any worker hut key refreshes the worker UI when the town sub UI exists.
        if (index.Contains("bldg_workerhut"))
        {
            if (GameSceneClass._gTownSubUi != null && GameSceneClass._gTownSubUi != null)
            {
                GameSceneClass._gTownSubUi.UpdateWorkerUI();
            }
        }

        // At most one branch runs per key. bldg_manatree_03 recomputes the mana maximum and
        // bldg_lab_05 refreshes lobby upgrade prices. Barrack keys act only while a game and its
        // stage manager exist.
        if (index == "bldg_manatree_03")
        {
            Environments.UpdateMaxWp();
        }
        else if(index == "bldg_lab_05")
        {
            GameSceneClass._gLobbyUiRoot.refreshUpgradePrice();
        }
        else if(index.Contains("bldg_barrack_0"))
        {
            if (GameSceneClass._gMGGame != null && GameSceneClass._gMGGame._gStageManager != null) 
            {
                // Unlock keys 01 to 03 reload the minion set, and level keys 04 to 07 level up the
                // matching minion; key 05 also updates the footman skin. The lobby minion check
                // runs for every barrack key.
                if(index == "bldg_barrack_01" || index == "bldg_barrack_02" || index == "bldg_barrack_03")
                {
                    GameSceneClass._gMGGame._gStageManager.loadMinion();
                }

                switch (index)
                {
                    case "bldg_barrack_04":
                        GameSceneClass._gMGGame._gStageManager.LevelUpMinion(ePrefabs.MinionHumanBow);
                        break;
                    case "bldg_barrack_05":
                        GameSceneClass._gMGGame._gStageManager.LevelUpMinion(ePrefabs.MinionHumanSword);
                        GameSceneClass._gMGGame._gStageManager.UpdateFootManSkin();
                        break;
                    case "bldg_barrack_06":
                        GameSceneClass._gMGGame._gStageManager.LevelUpMinion(ePrefabs.MinionHumanBomb);
                        break;
                    case "bldg_barrack_07":
                        GameSceneClass._gMGGame._gStageManager.LevelUpMinion(ePrefabs.MinionCatapult);
                        break;
                }

                GameSceneClass._gLobbyUiRoot.CheckMinon();
            }
        }
    }

    /// <summary>
    /// A missing key is added at 0 without being saved; the next SetUpgradeCnt call writes it. A
    /// forge level above 10 is capped through SetUpgradeCnt, so a stored 12 is saved as 10 and 10
    /// is returned.
    /// </summary>
    static public int GetUpgradeCnt(string index)
    {
        if (!_upgradeData.ContainsKey(index))
        {
            _upgradeData.Add(index, 0);
            return 0;
        }

        if (index.Contains("bldg_forge_"))
        {
            if (_upgradeData[index] > 10)
            {
                SetUpgradeCnt(index, 10);
            }
        }

        return _upgradeData[index];
    }
}
