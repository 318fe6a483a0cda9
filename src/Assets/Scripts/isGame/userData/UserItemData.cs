/*
 * Holds the player's item state in static fields: equipped items and gems in int-keyed
 * dictionaries, owned items, gems and boxes in lists, and the key count, key timers, storage
 * counts and new-entry counters. Init reads each value from PlayerPrefEx and fills first-run
 * defaults. SaveData writes them back under the same key names, so a key renamed in one must be
 * renamed in the other. UserStageData adds and spends keys through these fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


[System.Serializable]
public class UserItemData
{
    public static Dictionary<int, Item> _equipmentList = new Dictionary<int, Item>();
    public static Dictionary<int, Item> _itemEqList = new Dictionary<int, Item>();
    public static Dictionary<int, Item> _gemList = new Dictionary<int, Item>();

    /// <summary>
    /// Null until Init loads them; GetMyItemCnt, RemoveGem and MaxGemCheck read _myGemList
    /// directly.
    /// </summary>
    public static List<Item> _myItemList;
    public static List<Item> _myGemList;
    public static List<Item> _myItemBoxList;

    public static int _tabOpenCnt;
    public static int _keyFirstCheck = 0;
    public static int _keyCnt;
    public static int _keyEndTime;
    public static int _keyDisableTime;
    public static int _itemStorageCnt;
    public static int _gemStorageCnt;
    static public int _boxStorageUpCnt;
    static public int _keyMaxUpgradeCnt;
    public static sItemBaseData _itemBaseData;
    static public int _tutorialStep;
    static public int _boxStorageCnt;
    public static List<Item> _waveGetItem = new List<Item>();
    public static int _newItem;
    public static int _newGem;
    public static int _newBox;
    public static int GEM_MAX_TIER = 13;
    /// <summary>
    /// Highest gem tier recorded so far; only MaxGemCheck raises it and writes it back.
    /// </summary>
    public static int _gemMaxTier;


    public static void Init()
    {
        // Read from the first row of the item table on every load and not written by SaveData.
        _boxStorageCnt = DBLoader.itemEtcDts[0].BoxStorageCnt;
        _itemEqList = PlayerPrefEx.getDic<int, Item>("_itemEqList");
        _gemList = PlayerPrefEx.getDic<int, Item>("_gemList");

        _tutorialStep = PlayerPrefEx.getInt("_tutorialStep");
        _keyMaxUpgradeCnt = PlayerPrefEx.getInt("_keyMaxUpgradeCnt");
        _boxStorageUpCnt = PlayerPrefEx.getInt("_boxStorageUpCnt");
        _newItem = PlayerPrefEx.getInt("_newItem");
        _newGem = PlayerPrefEx.getInt("_newGem");
        _newBox = PlayerPrefEx.getInt("_newBox");
        _gemMaxTier = PlayerPrefEx.getInt("_gemMaxTier");
        _keyFirstCheck = PlayerPrefEx.getInt("_keyFirstCheck");
        _keyCnt = PlayerPrefEx.getInt("_keyCnt");  
        _keyEndTime = PlayerPrefEx.getInt("_keyEndTime");
        _keyDisableTime = PlayerPrefEx.getInt("_keyDisableTime");
        _itemStorageCnt = PlayerPrefEx.getInt("_itemStorageCnt");
        
        // A stored 0 is taken as unset: the count becomes 1 and is written back at once, so a
        // fresh save starts with 1.
        if (_itemStorageCnt == 0)
        {
            _itemStorageCnt = 1;
            PlayerPrefEx.setInt("_itemStorageCnt", _itemStorageCnt);
        }

        _gemStorageCnt = PlayerPrefEx.getInt("_gemStorageCnt");
      
        if(_gemStorageCnt == 0)
        {
            _gemStorageCnt = 1;
            PlayerPrefEx.setInt("_gemStorageCnt", _gemStorageCnt);
        }


        // First-run grant. While the flag is 0 the key count is set to 5 and the flag is saved as
        // 1, so a player who later spends down to 0 keys is not refilled on the next load.
        if (_keyFirstCheck == 0)
        {
            _keyCnt = 5;
            PlayerPrefEx.setInt("_keyCnt", _keyCnt);
            _keyFirstCheck = 1;
            PlayerPrefEx.setInt("_keyFirstCheck", 1);
        }

        _myItemList = PlayerPrefEx.getList<Item>("_myItemList");
        _myGemList = PlayerPrefEx.getList<Item>("_myGemList");
        _myItemBoxList = PlayerPrefEx.getList<Item>("_myItemBoxList");
       
	}

    /// <summary>
    /// Takes the largest tier from all equipped and owned gems, and _gemMaxTier only moves up. A
    /// stored 4 with gems of tier 2 and 6 gives 6, while tiers 2 and 3 leave 4. With no gems the
    /// scan stays at -1 and nothing changes.
    /// </summary>
    public static void MaxGemCheck()
    {
        int tier = -1;

        foreach(var gem in _gemList)
        {
            if(DBLoader.GetGemData(gem.Value._iNo).Tier > tier)
            {
                tier = DBLoader.GetGemData(gem.Value._iNo).Tier;
            }
        }

        foreach(var gem in _myGemList)
        {
            if (DBLoader.GetGemData(gem._iNo).Tier > tier)
            {
                tier = DBLoader.GetGemData(gem._iNo).Tier;
            }
        }

        if(_gemMaxTier < tier)
        {
            _gemMaxTier = tier;
        }

        PlayerPrefEx.setInt("_gemMaxTier", _gemMaxTier);
    }

	/// <summary>
	/// _gemMaxTier is saved by MaxGemCheck instead.
	/// </summary>
	public static void SaveData()
    {
		PlayerPrefEx.setInt("_keyFirstCheck", _keyFirstCheck);
		PlayerPrefEx.setInt("_keyCnt", _keyCnt);
		PlayerPrefEx.setInt("_keyEndTime", _keyEndTime);
		PlayerPrefEx.setInt("_keyDisableTime", _keyDisableTime);
        PlayerPrefEx.setInt("_gemStorageCnt", _gemStorageCnt);
        PlayerPrefEx.setInt("_itemStorageCnt", _itemStorageCnt);
        PlayerPrefEx.setInt("_keyMaxUpgradeCnt", _keyMaxUpgradeCnt);
        PlayerPrefEx.setInt("_tutorialStep", _tutorialStep);
        PlayerPrefEx.setInt("_boxStorageUpCnt", _boxStorageUpCnt);
        PlayerPrefEx.setInt("_newItem", _newItem);
        PlayerPrefEx.setInt("_newGem", _newGem);
        PlayerPrefEx.setInt("_newBox", _newBox);
        PlayerPrefEx.setList<Item>("_myItemBoxList", _myItemBoxList);
        PlayerPrefEx.setList<Item>("_myItemList", _myItemList);
        PlayerPrefEx.setList<Item>("_myGemList", _myGemList);
        PlayerPrefEx.setDic<int, Item>("_itemEqList", _itemEqList);
        PlayerPrefEx.setDic<int, Item>("_gemList", _gemList);
    }

    public static int GetKeyMaxCnt()
    {
        // For example, with table values KeyBasicCnt 5 and KeyUpMaxCnt 2, three upgrades give 5 +
        // 3 * 2 = 11.
        int max = DBLoader.itemEtcDts[0].KeyBasicCnt + (_keyMaxUpgradeCnt * DBLoader.itemEtcDts[0].KeyUpMaxCnt);
        return max;
    }

    /// <summary>
    /// Counts only the entries in _myGemList with a matching _iNo.
    /// </summary>
    public static int GetMyItemCnt(int itemNo)
    {
        int retVal = 0;
        for (int i = 0; i < _myGemList.Count; i++)
        {
            if (_myGemList[i]._iNo == itemNo)
            {
                retVal++;
            }
        }
        return retVal;
    }

    /// <summary>
    /// Removes up to iCnt matching gems, earliest first. Matches are gathered before any removal so
    /// the index walk is not shifted. With fewer matches than iCnt it removes those present, and
    /// iCnt 0 removes none. Nothing is saved here.
    /// </summary>
    public static void RemoveGem(int iNo, int iCnt = 1)
    {

        int cnt = 0;

        List<Item> itemList = _myGemList;
        List<Item> removeItem = new List<Item>();
        for (int i = 0; i < itemList.Count; i++)
        {
            if (cnt == iCnt)
                break;

            if (itemList[i]._iNo == iNo)
            {
                removeItem.Add(itemList[i]);
                cnt++;
            }
        }

        for (int i = 0; i < removeItem.Count; i++)
            _myGemList.Remove(removeItem[i]);
    }
}
